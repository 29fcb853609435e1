/*
 * Holds one reinforced-concrete wall section (thickness, covers and bar arrangement) and turns it
 * into drawing geometry and 3D geometry. CopyStb fills the fields from an imported section and
 * picks m_BarForm from its entries. GetRebar maps a direction, face and zone onto a BarWall slot
 * according to that form, and GetSpec and HasBar read through it. The geometry methods take a
 * SYRALIO.LineObject whose Info supplies the Z0–Z3 elevations, the Fix* anchorage strings,
 * BasePoint and Edge, and whose Opens carry '|'-separated tags. Every bar method rethrows any
 * exception as an ApplicationException that carries only the message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace RCD
{
	/// <summary>
	/// Wall の断面情報を表すクラスです。
	/// </summary>
	public class SecWall
	{
		#region "メンバ変数"
		private int m_Id = 0;
		private string m_Guid = string.Empty;
		private string m_Name = string.Empty;
		private string m_Fc = string.Empty;
		private string m_BarStrength = string.Empty;
		/// <summary>
		/// Wall thickness. Plan outlines put the two faces at ±m_t/2 about the wall line, and the
		/// double-arrangement bar offsets are measured inward from -m_t/2 and +m_t/2.
		/// </summary>
		private float m_t = 0.0f;
		/// <summary>
		/// Outer cover. Besides setting the outer face offset, it is the inset of bar ends when no
		/// anchorage is given, the clearance added around every opening in the position tests, and
		/// the gap between an opening and its reinforcing bars.
		/// </summary>
		private float m_Ko = 0.0f;
		/// <summary>
		/// Inner cover, used only for the face opposite the outer one in double arrangements. When
		/// isLeftOutside is false, that face lies on the negative side of the thickness.
		/// </summary>
		private float m_Ki = 0.0f;
		/// <summary>
		/// Bar form. The code separates "ﾓﾁｱﾐ" (one vertical and one horizontal bar for every
		/// face), "ﾓﾁｱﾐ内外" (separate outer and inner bars) and "分割" (separate bars per zone).
		/// GetRebar sends any other value to the zone slots.
		/// </summary>
		private string m_BarForm = "ﾓﾁｱﾐ";
		/// <summary>
		/// Arrangement type. "ｼﾝｸﾞﾙ" gives one row on the wall centre line. "ﾁﾄﾞﾘ" gives two rows
		/// whose positions are staggered by half a pitch. Any other value, such as the default,
		/// gives two aligned rows.
		/// </summary>
		private string m_BarType = "ﾀﾞﾌﾞﾙ";
		/// <summary>
		/// Layer order across the thickness. With "ﾀﾃ筋が外" the vertical bars sit next to the cover
		/// and the horizontal bars lie inside them. Any other value swaps the two layers, and that
		/// changes every offset calculation below.
		/// </summary>
		private string m_BarLayout = "ﾀﾃ筋が外";
		/// <summary>
		/// Holds every bar slot for all forms. CopyStb writes into it, and GetRebar and the drawing
		/// methods read from it.
		/// </summary>
		private BarWall m_Bar = new BarWall();
		private BarWall m_BarEdge = new BarWall();
		private BarWall m_BarOpen = new BarWall();
		#endregion

		#region "コンストラクタ"
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SecWall() {}
		#endregion

		#region "プロパティ"
		/// <summary>
		/// ＩＤ
		/// </summary>
		public int Id
		{
			set	{	m_Id = value;	}
			get	{	return m_Id;	}
		}
		/// <summary>
		/// GUID
		/// </summary>
		public string Guid
		{
			set	{	m_Guid = value;	}
			get	{	return m_Guid;	}
		}
		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			set	{	m_Name = value;	}
			get	{	return m_Name;	}
		}
		/// <summary>
		/// コンクリート強度
		/// </summary>
		public string Fc
		{
			set	{	m_Fc = value;	}
			get	{	return m_Fc;	}
		}
		/// <summary>
		/// 鉄筋強度
		/// </summary>
		public string BarStrength
		{
			set	{	m_BarStrength = value;	}
			get	{	return m_BarStrength;	}
		}
		/// <summary>
		/// 壁の厚さ
		/// </summary>
		public float t
		{
			set	{	m_t = value;	}
			get	{	return m_t;	}
		}
		/// <summary>
		/// 外側かぶり
		/// </summary>
		public float Ko
		{
			set	{	m_Ko = value;	}
			get	{	return m_Ko;	}
		}
		/// <summary>
		/// 内側かぶり
		/// </summary>
		public float Ki
		{
			set	{	m_Ki = value;	}
			get	{	return m_Ki;	}
		}
		/// <summary>
		/// 鉄筋形状
		/// </summary>
		public string BarForm
		{
			set	{	m_BarForm = value;	}
			get	{	return m_BarForm;	}
		}
		/// <summary>
		/// 鉄筋タイプ
		/// </summary>
		public string BarType
		{
			set	{	m_BarType = value;	}
			get	{	return m_BarType;	}
		}
		/// <summary>
		/// 鉄筋配置
		/// </summary>
		public string BarLayout
		{
			set	{	m_BarLayout = value;	}
			get	{	return m_BarLayout;	}
		}
		/// <summary>
		/// 主筋
		/// </summary>
		public BarWall Bar
		{
			set	{	m_Bar = value;	}
			get	{	return m_Bar;	}
		}
		/// <summary>
		/// シングル配筋
		/// </summary>
		public bool IsSingle
		{
			// True only for the exact value "ｼﾝｸﾞﾙ". The drawing methods also compare m_BarType
			// with that literal directly.
			get	{	return (m_BarType == "ｼﾝｸﾞﾙ");	}
		}
		/// <summary>
		/// 配筋の有無
		/// </summary>
		public bool HasBar
		{
			get
			{
				// All four lookups use the "MIDDLE" zone, so under "分割" only the middle bars
				// decide the result. Under "ﾓﾁｱﾐ" GetRebar ignores the face, so the inner lookups
				// return the same slots as the outer ones.
				Rebar BarV = GetRebar(true, true, "MIDDLE");
				Rebar BarH = GetRebar(false, true, "MIDDLE");
				Rebar BarVInner = GetRebar(true, false, "MIDDLE");
				Rebar BarHInner = GetRebar(false, false, "MIDDLE");

				// A single wall needs a bar name only on the two outer-face lookups, and a double
				// wall needs one on all four. An empty Bar string on any required slot makes the
				// result false.
				if(IsSingle)
					return (BarV.Bar != string.Empty && BarH.Bar != string.Empty);
				else
					return (BarV.Bar != string.Empty && BarH.Bar != string.Empty &&
						BarVInner.Bar != string.Empty && BarHInner.Bar != string.Empty);
			}
		}
		#endregion

		#region "メソッド"
		/// <summary>
		/// 鉄筋の仕様文字列を取得する
		/// </summary>
		/// <param name="isVertical">縦筋の場合true、横筋の場合false</param>
		/// <param name="isOuter">外側の場合true、内側の場合false</param>
		/// <returns>仕様文字列</returns>
		public string GetSpec(bool isVertical, bool isOuter, string pos = "MIDDLE")
		{
			// Builds a label from the direction, the face, the bar name and the pitch. Example:
			// vertical bar, outer face, double wall, form "ﾓﾁｱﾐ", slot bar "X" with pitch 200
			// gives "たて外側X@200".
			StringBuilder sb = new StringBuilder();
			if(isVertical)
				sb.Append("たて");
			else
				sb.Append("よこ");
			// The face word is left out for single walls, because they have only one row.
			if(!IsSingle) {
				if(isOuter)
					sb.Append("外側");
				else
					sb.Append("内側");
			}

			// For "分割" the three zones are listed in a fixed order: bottom, middle, top for
			// vertical bars, and start, middle, end for horizontal bars. The horizontal start
			// reads the "TOP_START" slot and the end reads "BOTTOM_END", the same keys the
			// vertical zones use.
			if(m_BarForm == "分割") {
				if(isVertical) {
					Rebar BarBottom = GetRebar(true, isOuter, "BOTTOM_END");
					Rebar BarMiddle = GetRebar(true, isOuter, "MIDDLE");
					Rebar BarTop = GetRebar(true, isOuter, "TOP_START");
					sb.Append("(下端)" + BarBottom.Bar);
					sb.Append("@" + BarBottom.Pitch.ToString());
					sb.Append("(中央)" + BarMiddle.Bar);
					sb.Append("@" + BarMiddle.Pitch.ToString());
					sb.Append("(上端)" + BarTop.Bar);
					sb.Append("@" + BarTop.Pitch.ToString());
				}
				else {
					Rebar BarStart = GetRebar(false, isOuter, "TOP_START");
					Rebar BarMiddle = GetRebar(false, isOuter, "MIDDLE");
					Rebar BarEnd = GetRebar(false, isOuter, "BOTTOM_END");
					sb.Append("(始端)" + BarStart.Bar);
					sb.Append("@" + BarStart.Pitch.ToString());
					sb.Append("(中央)" + BarMiddle.Bar);
					sb.Append("@" + BarMiddle.Pitch.ToString());
					sb.Append("(終端)" + BarEnd.Bar);
					sb.Append("@" + BarEnd.Pitch.ToString());
				}
			}
			else {
				// Every other form prints one bar, looked up with the default "MIDDLE" zone.
				Rebar BarHorizontalEdge = GetRebar(isVertical, isOuter);
				sb.Append(BarHorizontalEdge.Bar);
				sb.Append("@" + BarHorizontalEdge.Pitch.ToString());
			}

			return sb.ToString();
		}

		/// <summary>
		/// 鉄筋情報を取得する
		/// </summary>
		/// <param name="isVertical">縦筋の場合true、横筋の場合false</param>
		/// <param name="isOuter">外側の場合true、内側の場合false</param>
		/// <returns>Rebar</returns>
		public Rebar GetRebar(bool isVertical, bool isOuter, string pos = "MIDDLE")
		{
			// Chooses the slot by form. "ﾓﾁｱﾐ" ignores both face and zone, and "ﾓﾁｱﾐ内外" ignores
			// only the zone. Every other form value falls to the zone branch, where "TOP_START"
			// and "BOTTOM_END" pick the end zones and any other pos picks the middle.
			if(m_BarForm == "ﾓﾁｱﾐ") {
				if(isVertical)
					return m_Bar.BarV;
				else
					return m_Bar.BarH;
			}
			else if(m_BarForm == "ﾓﾁｱﾐ内外") {
				if(isVertical) {
					if(isOuter)
						return m_Bar.BarVOuter;
					else
						return m_Bar.BarVInner;
				}
				else {
					if(isOuter)
						return m_Bar.BarHOuter;
					else
						return m_Bar.BarHInner;
				}
			}
			else {
				if(isVertical) {
					if(isOuter) {
						if(pos == "TOP_START")
							return m_Bar.BarVOuterTop;
						else if(pos == "BOTTOM_END")
							return m_Bar.BarVOuterBottom;
						else
							return m_Bar.BarVOuterMiddle;
					}
					else {
						if(pos == "TOP_START")
							return m_Bar.BarVInnerTop;
						else if(pos == "BOTTOM_END")
							return m_Bar.BarVInnerBottom;
						else
							return m_Bar.BarVInnerMiddle;
					}
				}
				else {
					// Horizontal bars reuse the same pos keys: "TOP_START" selects the start zone
					// and "BOTTOM_END" selects the end zone.
					if(isOuter) {
						if(pos == "TOP_START")
							return m_Bar.BarHOuterStart;
						else if(pos == "BOTTOM_END")
							return m_Bar.BarHOuterEnd;
						else
							return m_Bar.BarHOuterMiddle;
					}
					else {
						if(pos == "TOP_START")
							return m_Bar.BarHInnerStart;
						else if(pos == "BOTTOM_END")
							return m_Bar.BarHInnerEnd;
						else
							return m_Bar.BarHInnerMiddle;
					}
				}
			}
		} 

		/// <summary>
		/// 上から見たときの壁の輪郭点を取得する
		/// </summary>
		/// <param name="wall"></param>
		/// <param name="add">継ぎ足し厚さを考慮する場合にtrue</param>
		/// <returns></returns>
		public PointF[] GetTopPoints(SYRALIO.LineObject wall, bool add)
		 {
			// Builds the outline as if the wall ran along +X from its Bottom point, then rotates
			// it into place. Example: Bottom (0,0), length 3000 and m_t 200 give (0,-100),
			// (3000,-100), (3000,100), (0,100) before rotation.
			float Length = wall.GetLength();
			PointF s = wall.Bottom;
			PointF e = new PointF(s.X + Length, s.Y);
			PointF[] pt = new PointF[4];
			pt[0] = new PointF(s.X, s.Y - m_t / 2);
			pt[1] = new PointF(e.X, e.Y - m_t / 2);
			pt[2] = new PointF(e.X, e.Y + m_t / 2);
			pt[3] = new PointF(s.X, s.Y + m_t / 2);
			// Extra thickness widens the two sides separately: AddRight is subtracted on the -Y
			// side and AddLeft is added on the +Y side. Both keys are read as soon as AddLeft is
			// present.
			if(add) {
				if(wall.Info.ContainsKey("AddLeft")) {
					float AddLeft = Convert.ToSingle(wall.Info["AddLeft"]);
					float AddRight = Convert.ToSingle(wall.Info["AddRight"]);
					pt[0] = new PointF(s.X, s.Y - m_t / 2 - AddRight);
					pt[1] = new PointF(e.X, e.Y - m_t / 2 - AddRight);
					pt[2] = new PointF(e.X, e.Y + m_t / 2 + AddLeft);
					pt[3] = new PointF(s.X, s.Y + m_t / 2 + AddLeft);
				}
			}
			// The rotation pivots on wall.Bottom and is skipped only when the angle is exactly
			// zero.
			float angle = wall.GetAngle(wall.Bottom);
			if(angle != 0.0f)
				pt = SYRALIO.DrawingPanel.GetRotatedPoint(pt, wall.Bottom, angle);
			return pt;
		}

		/// <summary>
		/// 上から見たときの開口の輪郭点を取得する
		/// </summary>
		/// <param name="wall"></param>
		/// <param name="add">継ぎ足し厚さを考慮する場合にtrue</param>
		/// <returns></returns>
		public List<PointF[]> GetTopOpenPoints(SYRALIO.LineObject wall, bool add)
		{
			// Produces one four-point outline per opening, in the order of wall.Opens. With no
			// openings the list is empty.
			List<PointF[]> ret = new List<PointF[]>();
			PointF s = wall.Bottom;
			for(int i = 0; i < wall.Opens.Count; i++) {
				SYRALIO.OpenObject Open = wall.Opens[i];
				// The opening tag is '|'-separated, and field 1 holds "posX,sizeX,posY,sizeY" in
				// wall-local units. Only posX and sizeX matter in plan, so each opening spans the
				// full thickness between the same side lines as the wall outline.
				string[] ary = Open.Tag.Split(new char[]{'|'});
				string[] obj = ary[1].Split(new char[]{','});
				float posX = Convert.ToSingle(obj[0]);
				float sizeX = Convert.ToSingle(obj[1]);
				float posY = Convert.ToSingle(obj[2]);
				float sizeY = Convert.ToSingle(obj[3]);
				PointF[] pt = new PointF[4];
				pt[0] = new PointF(s.X + posX, s.Y - m_t / 2);
				pt[1] = new PointF(s.X + posX + sizeX, s.Y - m_t / 2);
				pt[2] = new PointF(s.X + posX + sizeX, s.Y + m_t / 2);
				pt[3] = new PointF(s.X + posX, s.Y + m_t / 2);
				// The opening is widened by the same AddLeft/AddRight rule as the wall outline, so
				// it stays flush with the widened faces.
				if(add) {
					if(wall.Info.ContainsKey("AddLeft")) {
						float AddLeft = Convert.ToSingle(wall.Info["AddLeft"]);
						float AddRight = Convert.ToSingle(wall.Info["AddRight"]);
						pt[0] = new PointF(s.X + posX, s.Y - m_t / 2 - AddRight);
						pt[1] = new PointF(s.X + posX + sizeX, s.Y - m_t / 2 - AddRight);
						pt[2] = new PointF(s.X + posX + sizeX, s.Y + m_t / 2 + AddLeft);
						pt[3] = new PointF(s.X + posX, s.Y + m_t / 2 + AddLeft);
					}
				}
				// Each opening is rotated about the same wall.Bottom point as the wall outline,
				// which keeps both shapes in one frame.
				float angle = wall.GetAngle(wall.Bottom);
				if(angle != 0.0f)
					pt = SYRALIO.DrawingPanel.GetRotatedPoint(pt, wall.Bottom, angle);
				ret.Add(pt);
			}
			return ret;
		}


		/// <summary>
		/// 図面上の座標を取得する
		/// </summary>
		/// <param name="wall"></param>
		/// <param name="isX">X軸に射影した座標に変換する場合にtrue、Y軸の場合はfalse</param>
		/// <returns></returns>
		public PointF[] GetFrontPoints(SYRALIO.LineObject wall, bool isX)
		{
			// When Info has no "Z0" key the array is returned unfilled, so all four points are
			// (0,0). When "Z0" is present, Z1, Z2 and Z3 are read as well.
			PointF[] ret = new PointF[4];
			if(wall.Info.ContainsKey("Z0")) {
				float s1 = wall.Bottom.X;
				float s2 = wall.Bottom.Y;
				float s3 = Convert.ToSingle(wall.Info["Z0"]);
				float e1 = wall.Top.X;
				float e2 = wall.Top.Y;
				float e3 = Convert.ToSingle(wall.Info["Z1"]);
				float e11 = wall.Top.X;
				float e22 = wall.Top.Y;
				float e33 = Convert.ToSingle(wall.Info["Z2"]);
				float s11 = wall.Bottom.X;
				float s22 = wall.Bottom.Y;
				float s33 = Convert.ToSingle(wall.Info["Z3"]);
				// Z0 and Z3 are paired with the Bottom end and Z1 and Z2 with the Top end, giving
				// bottom-start, bottom-end, top-end, top-start. isX uses plan X as the horizontal
				// drawing axis, otherwise plan Y. Example: Bottom (0,0), Top (4000,0), Z0 = Z1 =
				// 0, Z2 = Z3 = 3000 with isX gives (0,0), (4000,0), (4000,3000), (0,3000).
				if(isX) {
					ret[0] = new PointF(s1, s3);
					ret[1] = new PointF(e1, e3);
					ret[2] = new PointF(e11, e33);
					ret[3] = new PointF(s11, s33);
				}
				else {
					ret[0] = new PointF(s2, s3);
					ret[1] = new PointF(e2, e3);
					ret[2] = new PointF(e22, e33);
					ret[3] = new PointF(s22, s33);
				}
			}
			return ret;
		}

		/// <summary>
		/// 図面上の座標を取得する
		/// </summary>
		/// <param name="wall"></param>
		/// <param name="isX">X軸に射影した座標に変換する場合にtrue、Y軸の場合はfalse</param>
		/// <returns></returns>
		public List<PointF[]> GetOpenPoints(SYRALIO.LineObject wall, bool isX)
		{
			// Maps every opening into the same elevation frame as GetFrontPoints. Without "Z0" the
			// list stays empty even when the wall has openings.
			List<PointF[]> ret = new List<PointF[]>();
			if(wall.Info.ContainsKey("Z0")) {
				float s1 = wall.Bottom.X;
				float s2 = wall.Bottom.Y;
				float s3 = Convert.ToSingle(wall.Info["Z0"]);
				float e1 = wall.Top.X;
				float e2 = wall.Top.Y;
				float e3 = Convert.ToSingle(wall.Info["Z1"]);
				for(int i = 0; i < wall.Opens.Count; i++) {
					SYRALIO.OpenObject Open = wall.Opens[i];
					string[] ary = Open.Tag.Split(new char[]{'|'});
					string[] obj = ary[1].Split(new char[]{','});
					float posX = Convert.ToSingle(obj[0]);
					float sizeX = Convert.ToSingle(obj[1]);
					float posY = Convert.ToSingle(obj[2]);
					float sizeY = Convert.ToSingle(obj[3]);
					PointF[] pt = new PointF[4];
					// The left corners are raised from Z0 and the right corners from Z1, each
					// offset by posY. Example: Bottom.X 1000, Z0 = Z1 = 0 and the field
					// "500,800,900,1200" give (1500,900), (2300,900), (2300,2100), (1500,2100).
					if(isX) {
						pt[0] = new PointF(s1 + posX, s3 + posY);
						pt[1] = new PointF(s1 + posX + sizeX, e3 + posY);
						pt[2] = new PointF(s1 + posX + sizeX, e3 + posY + sizeY);
						pt[3] = new PointF(s1 + posX, s3 + posY + sizeY);
					}
					else {
						pt[0] = new PointF(s2 + posX, s3 + posY);
						pt[1] = new PointF(s2 + posX + sizeX, e3 + posY);
						pt[2] = new PointF(s2 + posX + sizeX, e3 + posY + sizeY);
						pt[3] = new PointF(s2 + posX, s3 + posY + sizeY);
					}
					ret.Add(pt);
				}
			}
			return ret;
		}

		/// <summary>
		/// StbSecWallをコピー
		/// </summary>
		/// <param name="w"></param>
		public void CopyStb(SYRALIO.StbSecWallRc w) 
		{
			// Copies an imported section into this instance. The fields that map one to one are
			// copied first; the bar type, the form and the bar slots then follow from the imported
			// arrangement entries.
			m_Id = w.Id;
			m_Guid = w.Guid;
			m_Name = w.Name;
			m_Fc = w.Fc;
			m_t = (float)w.t;
			m_Ko = (float)w.DepthCoverOutside;
			m_Ki = (float)w.DepthCoverInside;
			// Imported arrangement names are mapped onto the type literals used everywhere else,
			// and any unknown name becomes "ﾀﾞﾌﾞﾙ".
			if(w.BarArrangementType == "Single")
				m_BarType = "ｼﾝｸﾞﾙ";
			else if(w.BarArrangementType == "Zigzag")
				m_BarType = "ﾁﾄﾞﾘ";
			else if(w.BarArrangementType == "InsideAndOutside")
				m_BarType = "ﾀﾞﾌﾞﾙ";
			else
				m_BarType = "ﾀﾞﾌﾞﾙ";
			// Every type except "InsideAndOutside" (Single, Zigzag or unknown) is stored as form
			// "ﾓﾁｱﾐ" with one vertical and one horizontal bar. Both entries must exist; if either
			// is missing, no bar slot is written.
			if(w.BarArrangementType != "InsideAndOutside") {
				m_BarForm = "ﾓﾁｱﾐ";
				SYRALIO.StbSecBarArrangementWall CWebV = w.BarArrangement.Find(b => b.Pos == "VERTICAL");
				SYRALIO.StbSecBarArrangementWall CWebH = w.BarArrangement.Find(b => b.Pos == "HORIZONTAL");
				if(CWebV != null && CWebH != null) {
					m_Bar.BarV.Bar = CWebV.Rebar.Bar;
					m_Bar.BarV.Strength = CWebV.Rebar.Strength;
					m_Bar.BarV.Pitch = (float)CWebV.Pitch;
					m_Bar.BarH.Bar = CWebH.Rebar.Bar;
					m_Bar.BarH.Strength = CWebH.Rebar.Strength;
					m_Bar.BarH.Pitch = (float)CWebH.Pitch;
				}
			}
			else {
				// The form is decided by Pos2 on the entries. If at least one entry has an empty
				// Pos2 or "ALL", the form becomes "ﾓﾁｱﾐ内外" and one entry per face and direction is
				// read. If none has, the form becomes "分割" and the entries are sorted into
				// zones by Pos2. A null Pos2 matches neither test.
				SYRALIO.StbSecBarArrangementWall CWebV = w.BarArrangement.Find(b => b.Pos2 == string.Empty || b.Pos2 == "ALL");
				if(CWebV != null) {
					m_BarForm = "ﾓﾁｱﾐ内外";
					SYRALIO.StbSecBarArrangementWall CWebVOuter = w.BarArrangement.Find(b => b.Pos == "VERTICAL_OUTSIDE");
					SYRALIO.StbSecBarArrangementWall CWebVInner = w.BarArrangement.Find(b => b.Pos == "VERTICAL_INSIDE");
					SYRALIO.StbSecBarArrangementWall CWebHOuter = w.BarArrangement.Find(b => b.Pos == "HORIZONTAL_OUTSIDE");
					SYRALIO.StbSecBarArrangementWall CWebHInner = w.BarArrangement.Find(b => b.Pos == "HORIZONTAL_INSIDE");
					// All four face entries must exist. Otherwise the form is still set to
					// "ﾓﾁｱﾐ内外", but no slot is written. Find returns the first match, so any
					// duplicates after it are ignored.
					if(CWebVOuter != null && CWebVInner != null && CWebHOuter != null && CWebHInner != null) {
						m_Bar.BarVOuter.Bar = CWebVOuter.Rebar.Bar;
						m_Bar.BarVOuter.Strength = CWebVOuter.Rebar.Strength;
						m_Bar.BarVOuter.Pitch = (float)CWebVOuter.Pitch;
						m_Bar.BarVInner.Bar = CWebVInner.Rebar.Bar;
						m_Bar.BarVInner.Strength = CWebVInner.Rebar.Strength;
						m_Bar.BarVInner.Pitch = (float)CWebVInner.Pitch;
						m_Bar.BarHOuter.Bar = CWebHOuter.Rebar.Bar;
						m_Bar.BarHOuter.Strength = CWebHOuter.Rebar.Strength;
						m_Bar.BarHOuter.Pitch = (float)CWebHOuter.Pitch;
						m_Bar.BarHInner.Bar = CWebHInner.Rebar.Bar;
						m_Bar.BarHInner.Strength = CWebHInner.Rebar.Strength;
						m_Bar.BarHInner.Pitch = (float)CWebHInner.Pitch;
					}
				}
				else {
					m_BarForm = "分割";
					// For each face and direction, every matching entry is sorted into a zone by
					// Pos2. A later entry with the same Pos2 overwrites an earlier one, and an
					// entry whose Pos2 matches none of the three keys is skipped.
					List<SYRALIO.StbSecBarArrangementWall> CVOuter = w.BarArrangement.FindAll(b => b.Pos == "VERTICAL_OUTSIDE");
					for(int i = 0; i < CVOuter.Count; i++) {
						SYRALIO.StbSecBarArrangementWall s = CVOuter[i];
						if(s.Pos2 == "TOP_START") {
							m_Bar.BarVOuterTop.Bar = s.Rebar.Bar;
							m_Bar.BarVOuterTop.Strength = s.Rebar.Strength;
							m_Bar.BarVOuterTop.Pitch = (float)s.Pitch;
						}
						else if(s.Pos2 == "MIDDLE") {
							m_Bar.BarVOuterMiddle.Bar = s.Rebar.Bar;
							m_Bar.BarVOuterMiddle.Strength = s.Rebar.Strength;
							m_Bar.BarVOuterMiddle.Pitch = (float)s.Pitch;
						}
						else if(s.Pos2 == "BOTTOM_END") {
							m_Bar.BarVOuterBottom.Bar = s.Rebar.Bar;
							m_Bar.BarVOuterBottom.Strength = s.Rebar.Strength;
							m_Bar.BarVOuterBottom.Pitch = (float)s.Pitch;
						}
					}
					List<SYRALIO.StbSecBarArrangementWall> CVInner = w.BarArrangement.FindAll(b => b.Pos == "VERTICAL_INSIDE");
					for(int i = 0; i < CVInner.Count; i++) {
						SYRALIO.StbSecBarArrangementWall s = CVInner[i];
						if(s.Pos2 == "TOP_START") {
							m_Bar.BarVInnerTop.Bar = s.Rebar.Bar;
							m_Bar.BarVInnerTop.Strength = s.Rebar.Strength;
							m_Bar.BarVInnerTop.Pitch = (float)s.Pitch;
						}
						else if(s.Pos2 == "MIDDLE") {
							m_Bar.BarVInnerMiddle.Bar = s.Rebar.Bar;
							m_Bar.BarVInnerMiddle.Strength = s.Rebar.Strength;
							m_Bar.BarVInnerMiddle.Pitch = (float)s.Pitch;
						}
						else if(s.Pos2 == "BOTTOM_END") {
							m_Bar.BarVInnerBottom.Bar = s.Rebar.Bar;
							m_Bar.BarVInnerBottom.Strength = s.Rebar.Strength;
							m_Bar.BarVInnerBottom.Pitch = (float)s.Pitch;
						}
					}
					// Horizontal entries use the same Pos2 keys: "TOP_START" fills the start slot
					// and "BOTTOM_END" fills the end slot.
					List<SYRALIO.StbSecBarArrangementWall> CHOuter = w.BarArrangement.FindAll(b => b.Pos == "HORIZONTAL_OUTSIDE");
					for(int i = 0; i < CHOuter.Count; i++) {
						SYRALIO.StbSecBarArrangementWall s = CHOuter[i];
						if(s.Pos2 == "TOP_START") {
							m_Bar.BarHOuterStart.Bar = s.Rebar.Bar;
							m_Bar.BarHOuterStart.Strength = s.Rebar.Strength;
							m_Bar.BarHOuterStart.Pitch = (float)s.Pitch;
						}
						else if(s.Pos2 == "MIDDLE") {
							m_Bar.BarHOuterMiddle.Bar = s.Rebar.Bar;
							m_Bar.BarHOuterMiddle.Strength = s.Rebar.Strength;
							m_Bar.BarHOuterMiddle.Pitch = (float)s.Pitch;
						}
						else if(s.Pos2 == "BOTTOM_END") {
							m_Bar.BarHOuterEnd.Bar = s.Rebar.Bar;
							m_Bar.BarHOuterEnd.Strength = s.Rebar.Strength;
							m_Bar.BarHOuterEnd.Pitch = (float)s.Pitch;
						}
					}
					List<SYRALIO.StbSecBarArrangementWall> CHInner = w.BarArrangement.FindAll(b => b.Pos == "HORIZONTAL_INSIDE");
					for(int i = 0; i < CHInner.Count; i++) {
						SYRALIO.StbSecBarArrangementWall s = CHInner[i];
						if(s.Pos2 == "TOP_START") {
							m_Bar.BarHInnerStart.Bar = s.Rebar.Bar;
							m_Bar.BarHInnerStart.Strength = s.Rebar.Strength;
							m_Bar.BarHInnerStart.Pitch = (float)s.Pitch;
						}
						else if(s.Pos2 == "MIDDLE") {
							m_Bar.BarHInnerMiddle.Bar = s.Rebar.Bar;
							m_Bar.BarHInnerMiddle.Strength = s.Rebar.Strength;
							m_Bar.BarHInnerMiddle.Pitch = (float)s.Pitch;
						}
						else if(s.Pos2 == "BOTTOM_END") {
							m_Bar.BarHInnerEnd.Bar = s.Rebar.Bar;
							m_Bar.BarHInnerEnd.Strength = s.Rebar.Strength;
							m_Bar.BarHInnerEnd.Pitch = (float)s.Pitch;
						}
					}
				}
			}
			// Edge bars are copied with their count N rather than a pitch. The Pos names map as
			// VERTICAL_START to BarEdgeStart, VERTICAL_END to BarEdgeEnd, HORIZONTAL_BOTTOM to
			// BarEdgeBottom and HORIZONTAL_TOP to BarEdgeTop. A missing entry leaves its slot
			// untouched.
			if(w.BarArrangementEdge.Count > 0) {
				SYRALIO.StbSecBarArrangementWall wEdgeVTopBar = w.BarArrangementEdge.Find(b => b.Pos == "VERTICAL_START");
				if(wEdgeVTopBar != null) {
					m_Bar.BarEdgeStart.Bar = wEdgeVTopBar.Rebar.Bar;
					m_Bar.BarEdgeStart.Strength = wEdgeVTopBar.Rebar.Strength;
					m_Bar.BarEdgeStart.N = wEdgeVTopBar.N;
				}
				SYRALIO.StbSecBarArrangementWall wEdgeBottomBar = w.BarArrangementEdge.Find(b => b.Pos == "VERTICAL_END");
				if(wEdgeBottomBar != null) {
					m_Bar.BarEdgeEnd.Bar = wEdgeBottomBar.Rebar.Bar;
					m_Bar.BarEdgeEnd.Strength = wEdgeBottomBar.Rebar.Strength;
					m_Bar.BarEdgeEnd.N = wEdgeBottomBar.N;
				}
				SYRALIO.StbSecBarArrangementWall wEdgeLeftBar = w.BarArrangementEdge.Find(b => b.Pos == "HORIZONTAL_BOTTOM");
				if(wEdgeLeftBar != null) {
					m_Bar.BarEdgeBottom.Bar = wEdgeLeftBar.Rebar.Bar;
					m_Bar.BarEdgeBottom.Strength = wEdgeLeftBar.Rebar.Strength;
					m_Bar.BarEdgeBottom.N = wEdgeLeftBar.N;
				}
				SYRALIO.StbSecBarArrangementWall wEdgeRightBar = w.BarArrangementEdge.Find(b => b.Pos == "HORIZONTAL_TOP");
				if(wEdgeRightBar != null) {
					m_Bar.BarEdgeTop.Bar = wEdgeRightBar.Rebar.Bar;
					m_Bar.BarEdgeTop.Strength = wEdgeRightBar.Rebar.Strength;
					m_Bar.BarEdgeTop.N = wEdgeRightBar.N;
				}
			}
			// Opening bars also carry a count and a length. Each of the three directions is copied
			// only when its entry exists.
			if(w.BarArrangementOpen.Count > 0) {
				SYRALIO.StbSecBarArrangementWall wOpenVExtensionBar = w.BarArrangementOpen.Find(b => b.Pos == "VERTICAL");
				if(wOpenVExtensionBar != null) {
					m_Bar.BarOpenV.Bar = wOpenVExtensionBar.Rebar.Bar;
					m_Bar.BarOpenV.Strength = wOpenVExtensionBar.Rebar.Strength;
					m_Bar.BarOpenV.N = wOpenVExtensionBar.N;
					m_Bar.BarOpenV.Length = (float)wOpenVExtensionBar.Length;
				}
				SYRALIO.StbSecBarArrangementWall wOpenHExtensionBar = w.BarArrangementOpen.Find(b => b.Pos == "HORIZONTAL");
				if(wOpenHExtensionBar != null) {
					m_Bar.BarOpenH.Bar = wOpenHExtensionBar.Rebar.Bar;
					m_Bar.BarOpenH.Strength = wOpenHExtensionBar.Rebar.Strength;
					m_Bar.BarOpenH.N = wOpenHExtensionBar.N;
					m_Bar.BarOpenH.Length = (float)wOpenHExtensionBar.Length;
				}
				SYRALIO.StbSecBarArrangementWall wOpenDExtensionBar = w.BarArrangementOpen.Find(b => b.Pos == "DIAGONAL");
				if(wOpenDExtensionBar != null) {
					m_Bar.BarOpenD.Bar = wOpenDExtensionBar.Rebar.Bar;
					m_Bar.BarOpenD.Strength = wOpenDExtensionBar.Rebar.Strength;
					m_Bar.BarOpenD.N = wOpenDExtensionBar.N;
					m_Bar.BarOpenD.Length = (float)wOpenDExtensionBar.Length;
				}
			}
		}

		/// <summary>
		/// 縦筋の図面オブジェクトを取得する
		/// </summary>
		/// <param name="wall"></param>
		/// <param name="start"></param>
		/// <param name="isLeftOutside"></param>
		/// <returns></returns>
		public List<SYRALIO.PointObject> GetVerticalBar(SYRALIO.LineObject wall, float start, bool isLeftOutside)
		{
			// Builds plan-view section marks, one circle per vertical bar, placed at (offset
			// across the thickness, position along the wall). The caller supplies the first
			// position, and the pitch steps it forward until it reaches the wall length.
			try {
				List<SYRALIO.PointObject> lst = new List<SYRALIO.PointObject>();
				float Length = wall.GetLength();
				SYRALIO.PointShapeEnum ShapeEnum = SYRALIO.PointShapeEnum.Circle;
				if(m_BarType == "ｼﾝｸﾞﾙ") {
					string barV = m_Bar.BarV.Bar;
					float barVP = m_Bar.BarV.Pitch;
					float barVW = Rcd.GetBarDiameter(barV, true, false);
					SizeF barVSize = new SizeF(barVW, barVW);
					Color barVColor = Rcd.GetBarColor(barV, false);
					SizeF barVSize2 = SizeF.Empty;
					Color barVColor2 = Color.Black;
					// A six-character bar string stands for two alternating bars. Its first three
					// characters give the size and colour used on every odd-numbered mark.
					if(barV.Length == 6) {
						string len = barV.Substring(0, 3);
						float barVW2 = Rcd.GetBarDiameter(len, true, false);
						barVSize2 = new SizeF(barVW2, barVW2);
						barVColor2 = Rcd.GetBarColor(len, false);
					}
					// A single row straddles the wall line, with each mark shifted half a bar
					// diameter to one side. The side flips with isLeftOutside and with the layer
					// order. Example: diameter 13, left side outside and "ﾀﾃ筋が外" give -6.5.
					float skew = 0;
					if(isLeftOutside) {
						if(m_BarLayout == "ﾀﾃ筋が外")
							skew = -barVW / 2;
						else
							skew = +barVW / 2;
					}
					else {
						if(m_BarLayout == "ﾀﾃ筋が外")
							skew = +barVW / 2;
						else
							skew = -barVW / 2;
					}
					int loopCount = 0;
					// A zero pitch ends the loop before any mark is placed, which returns an empty
					// list. Example: length 1000, start 50 and pitch 200 place marks at 50, 250,
					// 450, 650 and 850.
					for(float pos = start; pos < Length; ) {
						if(barVP == 0.0f)
							break;
						PointF center = new PointF(skew, pos);
						SYRALIO.PointObject pt = new SYRALIO.PointObject(center, ShapeEnum, barVSize);
						pt.Color = barVColor;
						if(barV.Length == 6 && loopCount % 2 == 1) {
							pt.Size = barVSize2;
							pt.Color = barVColor2;
						}
						lst.Add(pt);
						pos += barVP;
						loopCount++; 
					}
				}
				else {
					// Starts from the "ﾓﾁｱﾐ" bars for both faces and replaces them for the other
					// two forms; "分割" uses the middle zone. The horizontal bar names are needed
					// here only for their diameters in the offsets.
					string barVOuter = m_Bar.BarV.Bar;
					string barVInner = m_Bar.BarV.Bar;
					string barHOuter = m_Bar.BarH.Bar;
					string barHInner = m_Bar.BarH.Bar;
					float barVOuterP = m_Bar.BarV.Pitch;
					float barVInnerP = m_Bar.BarV.Pitch;
					if(m_BarForm == "ﾓﾁｱﾐ内外") {
						barVOuter = this.Bar.BarVOuter.Bar;
						barVInner = this.Bar.BarVInner.Bar;
						barHOuter = this.Bar.BarHOuter.Bar;
						barHInner = this.Bar.BarHInner.Bar;
						barVOuterP = this.Bar.BarVOuter.Pitch;
						barVInnerP = this.Bar.BarVInner.Pitch;
					}
					else if(m_BarForm == "分割") {
						barVOuter = this.Bar.BarVOuterMiddle.Bar;
						barVInner = this.Bar.BarVInnerMiddle.Bar;
						barHOuter = this.Bar.BarHOuterMiddle.Bar;
						barHInner = this.Bar.BarHInnerMiddle.Bar;
						barVOuterP = this.Bar.BarVOuterMiddle.Pitch;
						barVInnerP = this.Bar.BarVInnerMiddle.Pitch;
					}
					float barVOuterW = Rcd.GetBarDiameter(barVOuter, true, false);
					float barVInnerW = Rcd.GetBarDiameter(barVInner, true, false);
					float barHOuterW = Rcd.GetBarDiameter(barHOuter, true, false);
					float barHInnerW = Rcd.GetBarDiameter(barHInner, true, false);
					SizeF barVOuterSize = new SizeF(barVOuterW, barVOuterW);
					SizeF barVInnerSize = new SizeF(barVInnerW, barVInnerW);
					Color barVOuterColor = Rcd.GetBarColor(barVOuter, false);
					Color barVInnerColor = Rcd.GetBarColor(barVInner, false);
					string lenVOuter = string.Empty;
					string lenVInner = string.Empty;
					float barVOuterW2 = 0.0f;
					float barVInnerW2 = 0.0f;
					SizeF barVOuterSize2 = barVOuterSize;
					SizeF barVInnerSize2 = barVInnerSize;
					Color barVOuterColor2 = barVOuterColor;
					Color barVInnerColor2 = barVInnerColor;
					bool isVOuter2 = false;
					bool isVInner2 = false;

					if(barVOuter.Length == 6) {
						isVOuter2 = true;
						lenVOuter = barVOuter.Substring(0, 3);
						barVOuterW2 = Rcd.GetBarDiameter(lenVOuter, true, false);
						barVOuterSize2 = new SizeF(barVOuterW2, barVOuterW2);
						barVOuterColor2 = Rcd.GetBarColor(lenVOuter, false);
					}
					if(barVInner.Length == 6) {
						isVInner2 = true;
						lenVInner = barVInner.Substring(0, 3);
						barVInnerW2 = Rcd.GetBarDiameter(lenVInner, true, false);
						barVInnerSize2 = new SizeF(barVInnerW2, barVInnerW2);
						barVInnerColor2 = Rcd.GetBarColor(lenVInner, false);
					}
					float skewOuter = 0;
					float skewInner = 0;
					if(isLeftOutside) {
						if(m_BarLayout == "ﾀﾃ筋が外") {
							// Offsets are measured inward from each face: -t/2 plus the cover plus
							// half the vertical diameter. Example: t 200, Ko 40 and diameter 13
							// give -100 + 40 + 6.5 = -53.5. With the other layer order, the
							// horizontal bar diameter is added as well.
							skewOuter = -this.t / 2 + this.Ko + barVOuterW / 2;
							skewInner = +this.t / 2 - this.Ki - barVInnerW / 2;
						}
						else {
							skewOuter = -this.t / 2 + this.Ko + barHOuterW + barVOuterW / 2;
							skewInner = +this.t / 2 - this.Ki - barHInnerW - barVInnerW / 2;
						}
					}
					else {
						// With the outer face on the right, the negative side takes the inner
						// cover and inner bars, and the positive side takes the outer ones.
						if(m_BarLayout == "ﾀﾃ筋が外") {
							skewOuter = -this.t / 2 + this.Ki + barVInnerW / 2;
							skewInner = +this.t / 2 - this.Ko - barVOuterW / 2;
						}
						else {
							skewOuter = -this.t / 2 + this.Ki + barHInnerW + barVInnerW / 2;
							skewInner = +this.t / 2 - this.Ko - barHOuterW - barVOuterW / 2;
						}
						// Sizes and colours are swapped so that each row of marks shows the bar
						// that now lies on its side.
						barVOuterSize = new SizeF(barVInnerW, barVInnerW);
						barVInnerSize = new SizeF(barVOuterW, barVOuterW);
						barVOuterColor = Rcd.GetBarColor(barVInner, false);
						barVInnerColor = Rcd.GetBarColor(barVOuter, false);
						// The alternate-size data is crossed the same way: an alternating outer
						// bar now marks the positive-side row, and an alternating inner bar marks
						// the negative-side row.
						if(lenVOuter != string.Empty) {
							isVInner2 = true;
							barVInnerSize2 = new SizeF(barVOuterW2, barVOuterW2);
							barVInnerColor2 = Rcd.GetBarColor(lenVOuter, false);
						}
						if(lenVInner != string.Empty) {
							isVOuter2 = true;
							barVOuterSize2 = new SizeF(barVInnerW2, barVInnerW2);
							barVOuterColor2 = Rcd.GetBarColor(lenVInner, false);
						}
					}
					int loopCount = 0;
					float posOuter = start;
					float posInner = start;
					// For "ﾁﾄﾞﾘ" the second row starts half a pitch later. Example: start 50 and
					// pitch 200 put the first outer mark at 50 and the first inner mark at 150.
					if(m_BarType == "ﾁﾄﾞﾘ") {
						if(isLeftOutside) {
							posInner = posOuter + barVOuterP / 2;
						}
						else {
							posOuter = posInner + barVInnerP / 2;
						}
					}
					// The loop runs while either row still fits, and a row gets a mark only while
					// its own position is inside the length, so rows with different pitches end
					// independently. A zero pitch on either face stops the whole loop.
					while(posOuter < Length || posInner < Length) {
						if(barVOuterP == 0.0f || barVInnerP == 0.0f)
							break;

						if(posOuter < Length) {
							PointF centerOuter = new PointF(skewOuter, posOuter);
							SYRALIO.PointObject barOuter = new SYRALIO.PointObject(centerOuter, ShapeEnum, barVOuterSize);
							barOuter.Color = barVOuterColor;
							barOuter.Size = barVOuterSize;
							if(isVOuter2 && loopCount % 2 == 1) {
								barOuter.Size = barVOuterSize2;
								barOuter.Color = barVOuterColor2;
							}
							lst.Add(barOuter);
						}
						if(posInner < Length) {
							PointF centerInner = new PointF(skewInner, posInner);
							SYRALIO.PointObject barInner = new SYRALIO.PointObject(centerInner, ShapeEnum, barVInnerSize);
							barInner.Color = barVInnerColor;
							barInner.Size = barVInnerSize;
							if(isVInner2 && loopCount % 2 == 1) {
								barInner.Size = barVInnerSize2;
								barInner.Color = barVInnerColor2;
							}
							lst.Add(barInner);
						}
						// Each row advances by the pitch of the bar it shows. When the outer face
						// is on the right, the negative-side row steps by the inner pitch.
						if(isLeftOutside) {
							posOuter += barVOuterP;
							posInner += barVInnerP;
						}
						else {
							posInner += barVOuterP;
							posOuter += barVInnerP;
						}
						loopCount++;
					}
				}

				return lst;
			}
			catch(Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// 横筋の図面オブジェクトを取得する
		/// </summary>
		/// <param name="wall"></param>
		/// <param name="isLeftOutside"></param>
		/// <returns></returns>
		public List<SYRALIO.LineObject[]> GetHorizontalBar(SYRALIO.LineObject wall, bool isLeftOutside)
		{
			// Builds plan-view lines for the horizontal bars, one array per row in the order start
			// hook (if any), straight part, end hook (if any). The bar ends come from the Fix*
			// anchorage strings in wall.Info.
			try {
				List<SYRALIO.LineObject[]> lst = new List<SYRALIO.LineObject[]>();
				float Length = wall.GetLength();
				float sx = 0;
				float ex = Length;
				float sx2 = 0.0f;
				float ex2 = Length;
				Fix fixSLeft = null;
				Fix fixELeft = null;
				Fix fixSRight = null;
				Fix fixERight = null;
				// Outer-face anchorage is read for every type; inner-face anchorage is read only
				// for double walls. The variable names pair the left inner anchorage with
				// fixSRight and the right inner anchorage with fixELeft.
				if(wall.Info.ContainsKey("FixLeftOut")) {
					fixSLeft = new Fix();
					fixSLeft.SetData("壁", "左端", "外側筋", wall.Info["FixLeftOut"].ToString());
				}
				if(wall.Info.ContainsKey("FixRightOut")) {
					fixERight = new Fix();
					fixERight.SetData("壁", "右端", "外側筋", wall.Info["FixRightOut"].ToString());
				}
				if(m_BarType != "ｼﾝｸﾞﾙ") {
					if(wall.Info.ContainsKey("FixLeftIn")) {
						fixSRight = new Fix();
						fixSRight.SetData("壁", "左端", "内側筋", wall.Info["FixLeftIn"].ToString());
					}
					if(wall.Info.ContainsKey("FixRightIn")) {
						fixELeft = new Fix();
						fixELeft.SetData("壁", "右端", "内側筋", wall.Info["FixRightIn"].ToString());
					}
				}
				// Anchorage moves the bar end beyond the wall end, by A for "直線" and by B for
				// "内曲げ"; any other type leaves the end at the wall end. Without anchorage the end
				// is set back by the cover. Example: length 3000, Ko 40 and no anchorage give sx
				// 40 and ex 2960.
				if(fixSLeft != null) {
					if(fixSLeft.Type == "直線")
						sx -= fixSLeft.A;
					else if(fixSLeft.Type == "内曲げ")
						sx -= fixSLeft.B;
				}
				else {
					sx += this.m_Ko;
				}
				if(fixERight != null) {
					if(fixERight.Type == "直線")
						ex += fixERight.A;
					else if(fixERight.Type == "内曲げ")
						ex += fixERight.B;
				}
				else {
					ex -= this.Ko;
				}
				if(fixSRight != null) {
					if(fixSRight.Type == "直線")
						sx2 -= fixSRight.A;
					else if(fixSRight.Type == "内曲げ")
						sx2 -= fixSRight.B;
				}
				else {
					sx2 += this.m_Ko;
				}
				if(fixELeft != null) {
					if(fixELeft.Type == "直線")
						ex2 += fixELeft.A;
					else if(fixELeft.Type == "内曲げ")
						ex2 += fixELeft.B;
				}

				if(m_BarType == "ｼﾝｸﾞﾙ") {
					//シングル配筋の場合
					string barH = m_Bar.BarH.Bar;
					string barHS = m_Bar.BarH.Strength;
					// Every segment of the bar carries the bend radius in Width and the bar
					// diameter in RealWidth.
					float barHW = Rcd.GetBarDiameter(barH, true, false);
					float barHR = Rcd.GetBarBendR(barH, barHS);
					Color barHColor = Rcd.GetBarColor(barH, false);
					// The single row is shifted half a horizontal diameter, in the opposite
					// direction from the vertical marks, so the two bars sit on either side of the
					// wall line.
					float skew = 0;
					if(isLeftOutside) {
						if(m_BarLayout == "ﾀﾃ筋が外")
							skew = +barHW / 2;
						else
							skew = -barHW / 2;
					}
					else {
						if(m_BarLayout == "ﾀﾃ筋が外")
							skew = -barHW / 2;
						else
							skew = +barHW / 2;
					}
					List<SYRALIO.LineObject> pts = new List<SYRALIO.LineObject>();
					//始端０度フックがある場合
					if(fixSLeft != null) {
						SYRALIO.LineObject ptStart = null;
						// "内曲げ" adds a hook of length C straight across the thickness at the bar
						// end. "内折り" adds a slanted leg that also runs back B along the wall. The
						// hook points toward +X when the left side is outside and toward -X
						// otherwise.
						if(fixSLeft.Type == "内曲げ") {
							PointF midPoint = new PointF(skew + fixSLeft.C, sx);
							PointF startPoint = new PointF(skew, sx);
							if(! isLeftOutside)
								midPoint = new PointF(skew - fixSLeft.C, sx);
							ptStart = new SYRALIO.LineObject(midPoint, startPoint);
						}
						else if(fixSLeft.Type == "内折り") {
							PointF midPoint = new PointF(skew + fixSLeft.C, sx - fixSLeft.B);
							PointF startPoint = new PointF(skew, sx);
							if(!isLeftOutside)
								midPoint = new PointF(skew - fixSLeft.C, sx - fixSLeft.B);
							ptStart = new SYRALIO.LineObject(midPoint, startPoint);
						}
						if(ptStart != null) {
							ptStart.Color = barHColor;
							ptStart.RealWidth = barHW;
							ptStart.Width = barHR;
							pts.Add(ptStart);
						}
					}

					//直線部
					PointF startCenterPoint = new PointF(skew, sx);
					PointF endCenterPoint = new PointF(skew, ex);
					SYRALIO.LineObject ptCenter = new SYRALIO.LineObject(startCenterPoint, endCenterPoint);
					ptCenter.Color = barHColor;
					ptCenter.RealWidth = barHW;
					ptCenter.Width = barHR;
					pts.Add(ptCenter);
					//終端０度フックがある場合
					if(fixERight != null) {
						SYRALIO.LineObject ptEnd = null;
						// The end hook mirrors the start hook; for "内折り" its leg runs forward by B
						// instead of back.
						if(fixERight.Type == "内曲げ") {
							PointF startPoint = new PointF(skew, ex);
							PointF midPoint = new PointF(skew + fixERight.C, ex);
							if(! isLeftOutside)
								midPoint = new PointF(skew - fixERight.C, ex);
							ptEnd = new SYRALIO.LineObject(startPoint, midPoint);
						}
						else if(fixERight.Type == "内折り") {
							PointF startPoint = new PointF(skew, ex);
							PointF midPoint = new PointF(skew + fixERight.C, ex + fixERight.B);
							if(! isLeftOutside)
								midPoint = new PointF(skew - fixERight.C, ex + fixERight.B);
							ptEnd = new SYRALIO.LineObject(startPoint, midPoint);
						}
						if(ptEnd != null) {
							ptEnd.Color = barHColor;
							ptEnd.RealWidth = barHW;
							ptEnd.Width = barHR;
							pts.Add(ptEnd);
						}
					}
					lst.Add(pts.ToArray());
				}
				else {
					string barVOuter = m_Bar.BarV.Bar;
					string barVInner = m_Bar.BarV.Bar;
					string barHOuter = m_Bar.BarH.Bar;
					string barHInner = m_Bar.BarH.Bar;
					string barHOuterS = m_Bar.BarH.Strength;
					string barHInnerS = m_Bar.BarH.Strength;
					if(m_BarForm == "ﾓﾁｱﾐ内外") {
						barVOuter = this.Bar.BarVOuter.Bar;
						barVInner = this.Bar.BarVInner.Bar;
						barHOuter = this.Bar.BarHOuter.Bar;
						barHInner = this.Bar.BarHInner.Bar;
						barHOuterS = this.Bar.BarHOuter.Strength;
						barHInnerS = this.Bar.BarHInner.Strength;
					}
					else if(m_BarForm == "分割") {
						barVOuter = this.Bar.BarVOuterMiddle.Bar;
						barVInner = this.Bar.BarVInnerMiddle.Bar;
						barHOuter = this.Bar.BarHOuterMiddle.Bar;
						barHInner = this.Bar.BarHInnerMiddle.Bar;
						barHOuterS = this.Bar.BarHOuterMiddle.Strength;
						barHInnerS = this.Bar.BarHInnerMiddle.Strength;
					}
					float barVOuterW = Rcd.GetBarDiameter(barVOuter, true, false);
					float barVInnerW = Rcd.GetBarDiameter(barVInner, true, false);
					float barHOuterW = Rcd.GetBarDiameter(barHOuter, true, false);
					float barHInnerW = Rcd.GetBarDiameter(barHInner, true, false);
					// The bend radii come from each bar's name and strength and are carried in
					// Width, just as in the single case.
					float barHOuterR = Rcd.GetBarBendR(barHOuter, barHOuterS);
					float barHInnerR = Rcd.GetBarBendR(barHInner, barHInnerS);
					SizeF barHOuterSize = new SizeF(barHOuterW, barHOuterW);
					SizeF barHInnerSize = new SizeF(barHInnerW, barHInnerW);
					Color barHOuterColor = Rcd.GetBarColor(barHOuter, false);
					Color barHInnerColor = Rcd.GetBarColor(barHInner, false);
					float barHOuterW2 = barHOuterW;
					float barHInnerW2 = barHInnerW;
					float barHOuterR2 = 0.0f;
					float barHInnerR2 = 0.0f;
					float skewHOuter = 0;
					float skewHInner = 0;
					float sx_ = 0;
					float ex_ = 0;
					float sx2_ = 0;
					float ex2_ = 0;
					Fix fixSLeft_ = null;
					Fix fixELeft_ = null;
					Fix fixSRight_ = null;
					Fix fixERight_ = null;

					// Horizontal offsets: with "ﾀﾃ筋が外" the horizontal bars lie inside the vertical
					// ones, so the vertical diameter is added. Example: t 200, Ko 40, vertical 13
					// and horizontal 10 give -100 + 40 + 13 + 5 = -52.
					if(isLeftOutside) {
						if(m_BarLayout == "ﾀﾃ筋が外") {
							skewHOuter = -this.t / 2 + this.Ko + barVOuterW + barHOuterW / 2;
							skewHInner = +this.t / 2 - this.Ki - barVInnerW - barHInnerW / 2;
						}
						else {
							skewHOuter = -this.t / 2 + this.Ko + barHOuterW / 2;
							skewHInner = +this.t / 2 - this.Ki - barHInnerW / 2;
						}
						barHOuterR2 = barHOuterR;
						barHInnerR2 = barHInnerR;
						sx_ = sx;
						ex_ = ex;
						sx2_ = sx2;
						ex2_ = ex2;
						fixSLeft_ = fixSLeft;
						fixELeft_ = fixELeft;
						fixSRight_ = fixSRight;
						fixERight_ = fixERight;
					}
					else {
						if(m_BarLayout == "ﾀﾃ筋が外") {
							skewHOuter = -this.t / 2 + this.Ki + barVInnerW + barHInnerW / 2;
							skewHInner = +this.t / 2 - this.Ko - barVOuterW - barHOuterW / 2;
						}
						else {
							skewHOuter = -this.t / 2 + this.Ki + barHInnerW / 2;
							skewHInner = +this.t / 2 - this.Ko - barHOuterW / 2;
						}
						barHOuterR2 = barHInnerR;
						barHInnerR2 = barHOuterR;
						barHOuterSize = new SizeF(barHInnerW, barHInnerW);
						barHInnerSize = new SizeF(barHOuterW, barHOuterW);
						barHOuterColor = Rcd.GetBarColor(barHInner, false);
						barHInnerColor = Rcd.GetBarColor(barHOuter, false);
						barHOuterW2 = barHInnerW;
						barHInnerW2 = barHOuterW;

						sx_ = sx2;
						ex_ = ex2;
						sx2_ = sx;
						ex2_ = ex;
						fixSLeft_ = fixSRight;
						fixELeft_ = fixERight;
						fixSRight_ = fixSLeft;
						fixERight_ = fixELeft;
					}

					//外側横筋
					List<SYRALIO.LineObject> ptOuters = new List<SYRALIO.LineObject>();
					//始端に０度フックがある場合
					if(fixSLeft_ != null) {
						SYRALIO.LineObject ptStart = null;
						// Hooks on the negative-side row point toward +X, into the wall; hooks on
						// the positive-side row below point toward -X.
						if(fixSLeft_.Type == "内曲げ") {
							PointF midPoint = new PointF(skewHOuter + fixSLeft_.C, sx_);
							PointF startPoint = new PointF(skewHOuter, sx_);
							ptStart = new SYRALIO.LineObject(midPoint, startPoint);
						}
						else if(fixSLeft_.Type == "内折り") {
							PointF midPoint = new PointF(skewHOuter + fixSLeft_.C, sx_ - fixSLeft_.B);
							PointF startPoint = new PointF(skewHOuter, sx_);
							ptStart = new SYRALIO.LineObject(midPoint, startPoint);
						}
						if(ptStart != null) {
							ptStart.Color = barHOuterColor;
							ptStart.RealWidth = barHOuterW2;
							ptStart.Width = barHOuterR2;
							ptOuters.Add(ptStart);
						}
					}
					
					//直線部
					PointF startCenterPoint = new PointF(skewHOuter, sx_);
					PointF endCenterPoint = new PointF(skewHOuter, ex_);
					SYRALIO.LineObject ptCenter = new SYRALIO.LineObject(startCenterPoint, endCenterPoint);
					ptCenter.Color = barHOuterColor;
					ptCenter.RealWidth = barHOuterW2;
					ptCenter.Width = barHOuterR2;
					ptOuters.Add(ptCenter);

					//終端に０度フックがある場合
					if(fixERight_ != null) {
						SYRALIO.LineObject ptEnd = null;
						if(fixERight_.Type == "内曲げ") {
							PointF startPoint = new PointF(skewHOuter, ex_);
							PointF midPoint = new PointF(skewHOuter + fixERight_.C, ex_);
							ptEnd = new SYRALIO.LineObject(startPoint, midPoint);
						}
						else if(fixERight_.Type == "内折り") {
							PointF startPoint = new PointF(skewHOuter, ex_);
							PointF midPoint = new PointF(skewHOuter + fixERight_.C, ex_ + fixERight_.B);
							ptEnd = new SYRALIO.LineObject(startPoint, midPoint);
						}
						if(ptEnd != null) {
							ptEnd.Color = barHOuterColor;
							ptEnd.RealWidth = barHOuterW2;
							ptEnd.Width = barHOuterR2;
							ptOuters.Add(ptEnd);
						}
					}

					//内側横筋
					List<SYRALIO.LineObject> ptInners = new List<SYRALIO.LineObject>();
					//始端に０度フックがある場合
					if(fixSRight_ != null) {
						SYRALIO.LineObject ptStart = null;
						if(fixSRight_.Type == "内曲げ") {
							PointF midPoint = new PointF(skewHInner - fixSRight_.C, sx2_);
							PointF startPoint = new PointF(skewHInner, sx2_);
							ptStart = new SYRALIO.LineObject(midPoint, startPoint);
						}
						else if(fixSRight_.Type == "内折り") {
							PointF midPoint = new PointF(skewHInner - fixSRight_.C, sx2_ - fixSRight_.B);
							PointF startPoint = new PointF(skewHInner, sx2_);
							ptStart = new SYRALIO.LineObject(midPoint, startPoint);
						}
						if(ptStart != null) {
							ptStart.Color = barHInnerColor;
							ptStart.RealWidth = barHInnerW2;
							ptStart.Width = barHInnerR2;
							ptInners.Add(ptStart);
						}
					}
					
					//直線部
					PointF startCenterPointInner = new PointF(skewHInner, sx2_);
					PointF endCenterPointInner = new PointF(skewHInner, ex2_);
					SYRALIO.LineObject ptInnerCenter = new SYRALIO.LineObject(startCenterPointInner, endCenterPointInner);
					ptInnerCenter.Color = barHInnerColor;
					ptInnerCenter.RealWidth = barHInnerW2;
					ptInnerCenter.Width = barHInnerR2;
					ptInners.Add(ptInnerCenter);

					//終端に０度フックがある場合
					if(fixELeft_ != null) {
						SYRALIO.LineObject ptEnd = null;
						if(fixELeft_.Type == "内曲げ") {
							PointF startPoint = new PointF(skewHInner, ex2_);
							PointF midPoint = new PointF(skewHInner - fixELeft_.C, ex2_);
							ptEnd = new SYRALIO.LineObject(startPoint, midPoint);
						}
						else if(fixELeft_.Type == "内折り") {
							PointF startPoint = new PointF(skewHInner, ex2_);
							PointF midPoint = new PointF(skewHInner - fixELeft_.C, ex2_ + fixELeft_.B);
							ptEnd = new SYRALIO.LineObject(startPoint, midPoint);
						}
						if(ptEnd != null) {
							ptEnd.Color = barHInnerColor;
							ptEnd.RealWidth = barHInnerW2;
							ptEnd.Width = barHInnerR2;
							ptInners.Add(ptEnd);
						}
					}
					// The negative-side row always comes first in the result and the positive-side
					// row second.
					lst.Add(ptOuters.ToArray());
					lst.Add(ptInners.ToArray());
				}

				return lst;
			}
			catch(Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// 縦筋の図面オブジェクトを取得する
		/// </summary>
		/// <param name="wall"></param>
		/// <param name="isLeftOutside"></param>
		/// <param name="isFront">立面図の場合はtrue</param>
		/// <returns></returns>
		public List<SYRALIO.LineObject> GetVerticalBar(SYRALIO.LineObject wall, bool isLeftOutside, bool isFront)
		 {
			try {
				List<SYRALIO.LineObject> lst = new List<SYRALIO.LineObject>();
				// The chkOut line below parses as (!isLeftOutside & isFront) || single, because &
				// binds tighter than ||. Single walls therefore always use the outer-face data.
				float Length = wall.GetLength();
				//chkOut => 外側の配筋領域の中で作図する場合:true,内側の配筋領域の図を作図する場合はfalse
				bool chkOut = !isLeftOutside & isFront || m_BarType == "ｼﾝｸﾞﾙ";
				
				float minZ = 0;
				float maxZ = 0;
				// Without "Z0", minZ and maxZ stay 0, so bars start at elevation 0 and any height
				// they have comes only from anchorage.
				if(wall.Info.ContainsKey("Z0")) {
					minZ = Convert.ToSingle(wall.Info["Z0"]);
					maxZ = Convert.ToSingle(wall.Info["Z3"]);
				}
				float sy = 0;
				float sy2 = maxZ - minZ;

				//開口部
				List<SYRALIO.Range> opens = new List<SYRALIO.Range>();
				// Each opening becomes a wall-local range from (posX, posY) to (posX+sizeX,
				// posY+sizeY), which is the frame the position tests below use.
				for(int ii = 0; ii < wall.Opens.Count; ii++) {
					SYRALIO.OpenObject Open = wall.Opens[ii];
					string[] ary = Open.Tag.Split(new char[]{'|'});
					string[] obj = ary[1].Split(new char[]{','});
					float posX = Convert.ToSingle(obj[0]);
					float sizeX = Convert.ToSingle(obj[1]);
					float posY = Convert.ToSingle(obj[2]);
					float sizeY = Convert.ToSingle(obj[3]);
					PointF p1 = new PointF(posX, posY);
					PointF p2 = new PointF(posX + sizeX, posY + sizeY);
					SYRALIO.Range rng = new SYRALIO.Range(p1, p2);
					opens.Add(rng);
				}
				Fix fixOut = null;
				Fix fixIn = null;
				// Only one face is drawn per call, and chkOut decides whether the outer or the
				// inner bottom and top anchorage applies. Despite the names, fixOut holds the
				// bottom anchorage and fixIn holds the top one.
				if(chkOut) {
 					if(wall.Info.ContainsKey("FixBottomOut")) {
						fixOut = new Fix();
						fixOut.SetData("壁", "下端", "外側筋", wall.Info["FixBottomOut"].ToString());
					}
					if(wall.Info.ContainsKey("FixTopOut")) {
						fixIn = new Fix();
						fixIn.SetData("壁", "上端", "外側筋", wall.Info["FixTopOut"].ToString());
					}
				}
				else {
					if(wall.Info.ContainsKey("FixBottomIn")) {
						fixOut = new Fix();
						fixOut.SetData("壁", "下端", "内側筋", wall.Info["FixBottomIn"].ToString());
					}
					if(wall.Info.ContainsKey("FixTopIn")) {
						fixIn = new Fix();
						fixIn.SetData("壁", "上端", "内側筋", wall.Info["FixTopIn"].ToString());
					}
				}
				// Anchorage extends the bar below the base and above the top, by A for "直線" or B
				// for "内曲げ". When anchorage is absent no cover inset is applied here, so the bar
				// starts at the base.
				if(fixOut != null) {
					if(fixOut.Type == "直線")
						sy -= fixOut.A;
					else if(fixOut.Type == "内曲げ")
						sy -= fixOut.B;
				}
				if(fixIn != null) {
					if(fixIn.Type == "直線")
						sy2 += fixIn.A;
					else if(fixIn.Type == "内曲げ")
						sy2 += fixIn.B;
				}

				// First bar position along the wall: 50 unless Info has "BasePoint". Its first
				// comma field is used here; the horizontal method uses its second field.
				float basePoint = 50;
				if(wall.Info.ContainsKey("BasePoint")) {
					string[] aryBP = wall.Info["BasePoint"].ToString().Split(new char[]{','});
					basePoint = Convert.ToSingle(aryBP[0]);
				}

				if(m_BarType == "ｼﾝｸﾞﾙ") {
					//シングル配筋の場合
					string barV = m_Bar.BarV.Bar;
					float barVP = m_Bar.BarV.Pitch;
					float barVW = Rcd.GetBarDiameter(barV, true, false);
					Color barVColor = Rcd.GetBarColor(barV, false);
					string barVLen = string.Empty;
					float barVLenW = 0;
					Color barVLenColor = barVColor;
					if(barV.Length == 6) {
						barVLen = barV.Substring(0, 3);
						barVLenW = Rcd.GetBarDiameter(barVLen, true, false);
						barVLenColor = Rcd.GetBarColor(barVLen, false);
					}
					int loopCount = 0;
					for(float pos = basePoint; pos < Length;) {
						if(barVP == 0.0f)
							break;
						// A bar position is affected by an opening when it falls inside the
						// opening's along-wall range widened by the cover on each side. Example:
						// an opening from 1000 to 1800 with Ko 40 affects positions 960 to 1840.
						List<SYRALIO.Range> opens2 = opens.FindAll(op => (op.Sx - this.Ko) <= pos && pos <= (op.Ex + this.Ko));
						if(opens2.Count == 0) {
							// The elevation's horizontal axis is plan X for horizontal walls and
							// plan Y otherwise, and heights are made absolute by adding minZ.
							float posX = wall.Bottom.X + pos;
							if(!wall.IsHorizontal)
								posX = wall.Bottom.Y + pos;
							PointF start = new PointF(posX, minZ + sy);
							PointF end = new PointF(posX, minZ + sy2);
							SYRALIO.LineObject ptVerticalBar = new SYRALIO.LineObject(start, end);
							ptVerticalBar.Color = barVColor;
							ptVerticalBar.RealWidth = barVW;
							if(barV.Length == 6) {
								if(loopCount % 2 == 1) {
									ptVerticalBar.Color = barVLenColor;
									ptVerticalBar.RealWidth = barVLenW;
								}
							}
							lst.Add(ptVerticalBar);
						}
						else {
							// Each affecting opening blocks its height range widened by the cover.
							// GetSubtracted applies those blocked ranges to the full bar line,
							// giving the pieces that are drawn.
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens2.Count; i++) {
								SYRALIO.Range rrng = opens2[i];
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(pos, rrng.Sy - this.Ko),
										   new PointF(pos, rrng.Ey + this.Ko));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterVertical = new SYRALIO.LineObject(new PointF(pos, sy), new PointF(pos, sy2));
							SYRALIO.Lines ptVerticals = ptCenterVertical.GetSubtracted(pts);
							for(int i = 0; i < ptVerticals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptVerticals[i];
								//分割要素のうち、壁と重なっている部分を求める
								SYRALIO.LineObject ptBase = new SYRALIO.LineObject(new PointF(pos, 0), new PointF(pos, maxZ - minZ));
								SYRALIO.LineObject ptRet = ptDiv.GetDuplicated(ptBase);
								if(ptRet != null) {
									float Len = ptRet.GetLength();
									if(Len >= barVP) {
										float posX = wall.Bottom.X + pos;
										if(! wall.IsHorizontal)
											posX = wall.Bottom.Y + pos;
										PointF start = new PointF(posX, minZ + ptDiv.Sy);
										PointF end = new PointF(posX, minZ + ptDiv.Ey);
										SYRALIO.LineObject ptVerticalBar = new SYRALIO.LineObject(start, end);
										ptVerticalBar.Color = barVColor;
										ptVerticalBar.RealWidth = barVW;
										if(barV.Length == 6) {
											if(loopCount % 2 == 1) {
												ptVerticalBar.Color = barVLenColor;
												ptVerticalBar.RealWidth = barVLenW;
											}
										}
										lst.Add(ptVerticalBar);
										
									}
								}
							}
						}
						// loopCount advances even for positions that produced no line, so the
						// alternation of a six-character bar follows the grid rather than the
						// drawn bars.
						loopCount++;
						pos += barVP;
					}
				}
				else {
					//ダブル配筋の場合
					string barV = m_Bar.BarV.Bar;
					float barVP = m_Bar.BarV.Pitch;
					if(m_BarForm == "ﾓﾁｱﾐ内外") {
						barV = Bar.BarVOuter.Bar;
						barVP = Bar.BarVOuter.Pitch;
					}
					else if(m_BarForm == "分割") {
						barV = Bar.BarVOuterMiddle.Bar;
						barVP = Bar.BarVOuterMiddle.Pitch;
					}
					float barVW = Rcd.GetBarDiameter(barV, true, false);
					Color barVColor = Rcd.GetBarColor(barV, false);
					string barVLen = string.Empty;
					float barVLenW = 0;
					Color barVLenColor = barVColor;
					if(barV.Length == 6) {
						barVLen = barV.Substring(0, 3);
						barVLenW = Rcd.GetBarDiameter(barVLen, true, false);
						barVLenColor = Rcd.GetBarColor(barVLen, false);
					}
					if(! chkOut) {
						barV = m_Bar.BarV.Bar;
						barVP = m_Bar.BarV.Pitch;
						if(m_BarForm == "ﾓﾁｱﾐ内外") {
							barV = Bar.BarVInner.Bar;
							barVP = Bar.BarVInner.Pitch;
						}
						else if(m_BarForm == "分割") {
							barV = Bar.BarVInnerMiddle.Bar;
							barVP = Bar.BarVInnerMiddle.Pitch;
						}
						barVW = Rcd.GetBarDiameter(barV, true, false);
						barVColor = Rcd.GetBarColor(barV, false);
						barVLen = string.Empty;
						barVLenW = 0;
						barVLenColor = barVColor;
						if(barV.Length == 6) {
							barVLen = barV.Substring(0, 3);
							barVLenW = Rcd.GetBarDiameter(barVLen, true, false);
							barVLenColor = Rcd.GetBarColor(barVLen, false);
						}
					}
					int loopCount = 0;
					float pos = basePoint;
					// On a staggered wall the inner row starts half its pitch later. Example:
					// BasePoint 50 and pitch 200 put inner bars at 150, 350 and so on.
					if(m_BarType == "ﾁﾄﾞﾘ") {
						if(! chkOut)
							pos += barVP / 2;
					}
					for(; pos < Length;) {
						if(barVP == 0.0f)
							break;
						List<SYRALIO.Range> opens2 = opens.FindAll(op => (op.Sx - this.Ko) <= pos && pos <= (op.Ex + this.Ko));
						if(opens2.Count == 0) {
							float posX = wall.Bottom.X + pos;
							if(!wall.IsHorizontal)
								posX = wall.Bottom.Y + pos;
							PointF start = new PointF(posX, minZ + sy);
							PointF end = new PointF(posX, minZ + sy2);
							SYRALIO.LineObject ptVerticalBar = new SYRALIO.LineObject(start, end);
							ptVerticalBar.Color = barVColor;
							ptVerticalBar.RealWidth = barVW;
							if(barV.Length == 6) {
								if(loopCount % 2 == 1) {
									ptVerticalBar.Color = barVLenColor;
									ptVerticalBar.RealWidth = barVLenW;
								}
							}
							lst.Add(ptVerticalBar);
						}
						else {
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens2.Count; i++) {
								SYRALIO.Range rrng = opens2[i];
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(pos, rrng.Sy - this.Ko),
										   new PointF(pos, rrng.Ey + this.Ko));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterVertical = new SYRALIO.LineObject(new PointF(pos, sy), new PointF(pos, sy2));
							SYRALIO.Lines ptVerticals = ptCenterVertical.GetSubtracted(pts);
							for(int i = 0; i < ptVerticals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptVerticals[i];
								//分割要素のうち、壁と重なっている部分を求める
								SYRALIO.LineObject ptBase = new SYRALIO.LineObject(new PointF(pos, 0), new PointF(pos, maxZ - minZ));
								SYRALIO.LineObject ptRet = ptDiv.GetDuplicated(ptBase);
								if(ptRet != null) {
									float Len = ptRet.GetLength();
									if(Len >= barVP) {
										float posX = wall.Bottom.X + pos;
										if(! wall.IsHorizontal)
											posX = wall.Bottom.Y + pos;
										PointF start = new PointF(posX, minZ + ptDiv.Sy);
										PointF end = new PointF(posX, minZ + ptDiv.Ey);
										SYRALIO.LineObject ptVerticalBar = new SYRALIO.LineObject(start, end);
										ptVerticalBar.Color = barVColor;
										ptVerticalBar.RealWidth = barVW;
										if(barV.Length == 6) {
											if(loopCount % 2 == 1) {
												ptVerticalBar.Color = barVLenColor;
												ptVerticalBar.RealWidth = barVLenW;
											}
										}
										lst.Add(ptVerticalBar);
									}
								}
							}
						}
						loopCount++;
						pos += barVP;
					}
				}

				return lst;
			}
			catch(Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// 横筋の図面オブジェクトを取得する
		/// </summary>
		/// <param name="wall"></param>
		/// <param name="isLeftOutside"></param>
		/// <param name="isFront">立面図の場合はtrue</param>
		/// <returns></returns>
		public List<SYRALIO.LineObject> GetHorizontalBar(SYRALIO.LineObject wall, bool isLeftOutside, bool isFront)
		{
			try {
				List<SYRALIO.LineObject> lst = new List<SYRALIO.LineObject>();
				// As in the vertical elevation, chkOut reads as (!isLeftOutside & isFront) ||
				// single, so single walls always use the outer-face anchorage and bars.
				float wallLength = wall.GetLength();
				//chkOut => 外側の配筋領域の中で作図する場合:true,内側の配筋領域の図を作図する場合はfalse
				bool chkOut = ! isLeftOutside & isFront || m_BarType == "ｼﾝｸﾞﾙ";

				// Bars span the full wall length before anchorage; this view applies no cover
				// inset at the ends.
				float sx = 0;
				float ex = wallLength;
				float minZ = 0;
				float maxZ = 0;
				if(wall.Info.ContainsKey("Z0")) {
					minZ = Convert.ToSingle(wall.Info["Z0"]);
					maxZ = Convert.ToSingle(wall.Info["Z3"]);
				}

				//開口部
				List<SYRALIO.Range> opens = new List<SYRALIO.Range>();
				for(int ii = 0; ii < wall.Opens.Count; ii++) {
					SYRALIO.OpenObject Open = wall.Opens[ii];
					string[] ary = Open.Tag.Split(new char[]{'|'});
					string[] obj = ary[1].Split(new char[]{','});
					float posX = Convert.ToSingle(obj[0]);
					float sizeX = Convert.ToSingle(obj[1]);
					float posY = Convert.ToSingle(obj[2]);
					float sizeY = Convert.ToSingle(obj[3]);
					PointF p1 = new PointF(posX, posY);
					PointF p2 = new PointF(posX + sizeX, posY + sizeY);
					SYRALIO.Range rng = new SYRALIO.Range(p1, p2);
					opens.Add(rng);
				}

				// Left and right anchorage come from the outer-face keys when chkOut is true and
				// from the inner-face keys otherwise.
				Fix fixLeft = null;
				Fix fixRight = null;
				if(chkOut) {
					if(wall.Info.ContainsKey("FixLeftOut")) {
						fixLeft = new Fix();
						fixLeft.SetData("壁", "左端", "外側筋", wall.Info["FixLeftOut"].ToString());
					}
					if(wall.Info.ContainsKey("FixRightOut")) {
						fixRight = new Fix();
						fixRight.SetData("壁", "右端", "外側筋", wall.Info["FixRightOut"].ToString());
					}
				}
				else {
					if(wall.Info.ContainsKey("FixLeftIn")) {
						fixLeft = new Fix();
						fixLeft.SetData("壁", "左端", "内側筋", wall.Info["FixLeftIn"].ToString());
					}
					if(wall.Info.ContainsKey("FixRightIn")) {
						fixRight = new Fix();
						fixRight.SetData("壁", "右端", "内側筋", wall.Info["FixRightIn"].ToString());
					}
				}
				if(fixLeft != null) {
					if(fixLeft.Type == "直線")
						sx -= fixLeft.A;
					else if(fixLeft.Type == "内曲げ")
						sx -= fixLeft.B;
				}
				if(fixRight != null) {
					if(fixRight.Type == "直線")
						ex += fixRight.A;
					else if(fixRight.Type == "内曲げ")
						ex += fixRight.B;
				}

				// Uses the second "BasePoint" field, measured up from the wall base, with 50 as
				// the default.
				float basePoint = 50;
				if(wall.Info.ContainsKey("BasePoint")) {
					string[] aryBP = wall.Info["BasePoint"].ToString().Split(new char[]{','});
					basePoint = Convert.ToSingle(aryBP[1]);
				}

				if(m_BarType == "ｼﾝｸﾞﾙ") {
					//シングル配筋の場合
					string barH = m_Bar.BarH.Bar;
					float barHP = m_Bar.BarH.Pitch;
					float barHW = Rcd.GetBarDiameter(barH, true, false);
					Color barHColor = Rcd.GetBarColor(barH, false);
					string barHLen = string.Empty;
					float barHLenW = 0;
					Color barHLenColor = barHColor;
					if(barH.Length == 6) {
						barHLen = barH.Substring(0, 3);
						barHLenW = Rcd.GetBarDiameter(barHLen, true, false);
						barHLenColor = Rcd.GetBarColor(barHLen, false);
					}					
					int loopCount = 0;
					// Rows run up the wall height from the base point. Example: height 3000, base
					// 50 and pitch 200 give rows at 50, 250, …, 2850, fifteen in all. With no "Z0"
					// the height is 0 and no rows are drawn.
					for(float pos = basePoint; pos < (maxZ - minZ);) {
						if(barHP == 0.0f)
							break;
						// A row is affected by an opening when its height lies inside the
						// opening's height range widened by the cover.
						List<SYRALIO.Range> opens2 = opens.FindAll(op => (op.Sy - this.Ko) <= pos && pos <= (op.Ey + this.Ko));
						if(opens2.Count == 0) {
							float posX = wall.Bottom.X;
							if(! wall.IsHorizontal)
								posX = wall.Bottom.Y;
							PointF start = new PointF(posX + sx, minZ + pos);
							PointF end = new PointF(posX + ex, minZ + pos);
							SYRALIO.LineObject ptHorizontalBar = new SYRALIO.LineObject(start, end);
							ptHorizontalBar.Color = barHColor;
							ptHorizontalBar.RealWidth = barHW;
							if(barH.Length == 6) {
								if(loopCount % 2 == 1) {
									ptHorizontalBar.Color = barHLenColor;
									ptHorizontalBar.RealWidth = barHLenW;
								}
							}
							lst.Add(ptHorizontalBar);
						}
						else {
							// Each affecting opening blocks its along-wall range widened by the
							// cover. Remaining pieces whose overlap with the wall length is
							// shorter than one pitch are dropped.
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens2.Count; i++) {
								SYRALIO.Range rrng = opens2[i];
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(rrng.Sx - this.Ko, pos),
										   new PointF(rrng.Ex + this.Ko, pos));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterHorizontal = new SYRALIO.LineObject(new PointF(sx, pos), new PointF(ex, pos));
							SYRALIO.Lines ptHorizontals = ptCenterHorizontal.GetSubtracted(pts);
							for(int i = 0; i < ptHorizontals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptHorizontals[i];
								//分割要素のうち、壁と重なっている部分を求める
								SYRALIO.LineObject ptBase = new SYRALIO.LineObject(new PointF(0, pos), new PointF(wallLength, pos));
								SYRALIO.LineObject ptRet = ptDiv.GetDuplicated(ptBase);
								if(ptRet != null) {
									float Len = ptRet.GetLength();
									if(Len >= barHP) {
										float posX = wall.Bottom.X;
										if(! wall.IsHorizontal)
											posX = wall.Bottom.Y;
										PointF start = new PointF(posX + ptDiv.Sx, minZ + pos);
										PointF end = new PointF(posX + ptDiv.Ex, minZ + pos);
										SYRALIO.LineObject ptHorizontalBar = new SYRALIO.LineObject(start, end);
										ptHorizontalBar.Color = barHColor;
										ptHorizontalBar.RealWidth = barHW;
										if(barH.Length == 6) {
											if(loopCount % 2 == 1) {
												ptHorizontalBar.Color = barHLenColor;
												ptHorizontalBar.RealWidth = barHLenW;
											}
										}
										lst.Add(ptHorizontalBar);
									}
								}
							}
						}
						loopCount++;
						pos += barHP;
					}
				}
				else {
					//ダブル配筋の場合
					string barH = m_Bar.BarH.Bar;
					float barHP = m_Bar.BarH.Pitch;
					if(m_BarForm == "ﾓﾁｱﾐ内外") {
						barH = Bar.BarHOuter.Bar;
						barHP = Bar.BarHOuter.Pitch;
					}
					else if(m_BarForm == "分割") {
						barH = Bar.BarHOuterMiddle.Bar;
						barHP = Bar.BarHOuterMiddle.Pitch; 
					}
					float barHW = Rcd.GetBarDiameter(barH, true, false);
					Color barHColor = Rcd.GetBarColor(barH, false);
					string barHLen = string.Empty;
					float barHLenW = 0;
					Color barHLenColor = barHColor;
					if(barH.Length == 6) {
						barHLen = barH.Substring(0, 3);
						barHLenW = Rcd.GetBarDiameter(barHLen, true, false);
						barHLenColor = Rcd.GetBarColor(barHLen, false);
					}
					// Inner-face data replaces the outer-face data when chkOut is false.
					if(! chkOut) {
						barH = m_Bar.BarH.Bar;
						barHP = m_Bar.BarH.Pitch;
						if(m_BarForm == "ﾓﾁｱﾐ内外") {
							barH = Bar.BarHInner.Bar;
							barHP = Bar.BarHInner.Pitch;
						}
						else if(m_BarForm == "分割") {
							barH = Bar.BarHInnerMiddle.Bar;
							barHP = Bar.BarHInnerMiddle.Pitch;
						}
						barHW = Rcd.GetBarDiameter(barH, true, false);
						barHColor = Rcd.GetBarColor(barH, false);
						barHLen = string.Empty;
						barHLenW = 0;
						barHLenColor = barHColor;
						if(barH.Length == 6) {
							barHLen = barH.Substring(0, 3);
							barHLenW = Rcd.GetBarDiameter(barHLen, true, false);
							barHLenColor = Rcd.GetBarColor(barHLen, false);
						}
					}
					int loopCount = 0;
					float pos = basePoint;
					// Staggered walls start the inner rows half a pitch higher.
					if(m_BarType == "ﾁﾄﾞﾘ") {
						if(! chkOut)
							pos += barHP / 2;
					}
					for(; pos < (maxZ - minZ);) {
						if(barHP == 0.0f)
							break;
						List<SYRALIO.Range> opens2 = opens.FindAll(op => (op.Sy - this.Ko) <= pos && pos <= (op.Ey + this.Ko));
						if(opens2.Count == 0) {
							float posX = wall.Bottom.X;
							if(! wall.IsHorizontal)
								posX = wall.Bottom.Y;
							PointF start = new PointF(posX + sx, minZ + pos);
							PointF end = new PointF(posX + ex, minZ + pos);
							SYRALIO.LineObject ptHorizontalBar = new SYRALIO.LineObject(start, end);
							ptHorizontalBar.Color = barHColor;
							ptHorizontalBar.RealWidth = barHW;
							if(barH.Length == 6) {
								if(loopCount % 2 == 1) {
									ptHorizontalBar.Color = barHLenColor;
									ptHorizontalBar.RealWidth = barHLenW;
								}
							}
							lst.Add(ptHorizontalBar);
						}
						else {
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens2.Count; i++) {
								SYRALIO.Range rrng = opens2[i];
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(rrng.Sx - this.Ko, pos),
										   new PointF(rrng.Ex + this.Ko, pos));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterHorizontal = new SYRALIO.LineObject(new PointF(sx, pos), new PointF(ex, pos));
							SYRALIO.Lines ptHorizontals = ptCenterHorizontal.GetSubtracted(pts);
							for(int i = 0; i < ptHorizontals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptHorizontals[i];
								//分割要素のうち、壁と重なっている部分を求める
								SYRALIO.LineObject ptBase = new SYRALIO.LineObject(new PointF(0, pos), new PointF(wallLength, pos));
								SYRALIO.LineObject ptRet = ptDiv.GetDuplicated(ptBase);
								if(ptRet != null) {
									float Len = ptRet.GetLength();
									if(Len >= barHP) {
										float posX = wall.Bottom.X;
										if(! wall.IsHorizontal)
											posX = wall.Bottom.Y;
										PointF start = new PointF(posX + ptDiv.Sx, minZ + pos);
										PointF end = new PointF(posX + ptDiv.Ex, minZ + pos);
										SYRALIO.LineObject ptHorizontalBar = new SYRALIO.LineObject(start, end);
										ptHorizontalBar.Color = barHColor;
										ptHorizontalBar.RealWidth = barHW;
										if(barH.Length == 6) {
											if(loopCount % 2 == 1) {
												ptHorizontalBar.Color = barHLenColor;
												ptHorizontalBar.RealWidth = barHLenW;
											}
										}
										lst.Add(ptHorizontalBar);
									}
								}
							}
						}
						loopCount++;
						pos += barHP;
					}
				}
				return lst;
			}
			catch(Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// 開口補強筋の図面オブジェクトを取得する
		/// </summary>
		/// <param name="wall"></param>		
		/// <returns></returns>
		public List<SYRALIO.LineObject> GetOpenBar(SYRALIO.LineObject wall)
		{
			// Builds elevation lines for opening reinforcement. A non-empty opening tag carries
			// the rectangle in field 1 and three bar sets in fields 2, 3 and 4, each as
			// "count,bar,name,length".
			try {
				List<SYRALIO.LineObject> lst = new List<SYRALIO.LineObject>();
				float wallLength = wall.GetLength();

				float minZ = 0;
				float maxZ = 0;
				if(wall.Info.ContainsKey("Z0")) {
					minZ = Convert.ToSingle(wall.Info["Z0"]);
					maxZ = Convert.ToSingle(wall.Info["Z3"]);
				}
				float sy2 = maxZ - minZ;
				float Cover = this.m_Ko;

				// Spacing between successive reinforcing bars as they step away from the opening.
				float holeInterval = 100.0f; //開口補強筋間隔

				for(int i = 0; i < wall.Opens.Count; i++) {
					SYRALIO.OpenObject Open = wall.Opens[i];
					// Openings with an empty tag are skipped here; the other methods split every
					// tag.
					if(Open.Tag != string.Empty) {
						string[] ary = Open.Tag.Split(new char[]{'|'});
						string[] obj = ary[1].Split(new char[]{','});
						float posX = Convert.ToSingle(obj[0]);
						float sizeX = Convert.ToSingle(obj[1]);
						float posY = Convert.ToSingle(obj[2]);
						float sizeY = Convert.ToSingle(obj[3]);

						//縦補強筋
						string[] objV = ary[2].Split(new char[]{','});
						int barVCnt = Convert.ToInt32(objV[0]);
						// On double walls the count is halved with integer division, so 3 becomes
						// 1 and 1 becomes 0, which draws nothing.
						if(!IsSingle)
							barVCnt /= 2;
						string barVLen = objV[1];
						string barVName = objV[2];
						float barVL = Convert.ToSingle(objV[3]);
						if(barVCnt > 0) {
							Color barVColor = Rcd.GetBarColor(barVLen, false);
							float barVWidth = Rcd.GetBarDiameter(barVLen, true, false);
							// Vertical bars stand one cover outside each side of the opening and
							// step outward by 100. Each is centred on the opening's mid-height
							// with length barVL. Example: posX 1000, sizeX 800, Ko 40 and count 2
							// give x = 960 and 860 on the left, and 1840 and 1940 on the right.
							float barVMax = posX - Cover;
							float barVMin = posX + sizeX + Cover;
							float posYMax = posY + sizeY / 2 - barVL / 2;
							float posYMin = posY + sizeY / 2 + barVL / 2;
							for(int j = 0; j < barVCnt; j++) {
								// A bar is drawn only while it stays inside the wall; a position
								// outside is skipped but still stepped.
								if(barVMax > 0.0f) {
									PointF start = new PointF(wall.Bottom.X + barVMax, minZ + posYMax);
									PointF end = new PointF(wall.Bottom.X + barVMax, minZ + posYMin);
									if(! wall.IsHorizontal) {
										start = new PointF(wall.Bottom.Y + barVMax, minZ + posYMax);
										end = new PointF(wall.Bottom.Y + barVMax, minZ + posYMin);
									}
									SYRALIO.LineObject barV = new SYRALIO.LineObject(start, end);
									barV.Color = barVColor;
									barV.RealWidth = barVWidth;
									lst.Add(barV);
								}
								if(barVMin < wallLength) {
									PointF start = new PointF(wall.Bottom.X + barVMin, minZ + posYMax);
									PointF end = new PointF(wall.Bottom.X + barVMin, minZ + posYMin);
									if(! wall.IsHorizontal) {
										start = new PointF(wall.Bottom.Y + barVMin, minZ + posYMax);
										end = new PointF(wall.Bottom.Y + barVMin, minZ + posYMin);
									}
									SYRALIO.LineObject barV = new SYRALIO.LineObject(start, end);
									barV.Color = barVColor;
									barV.RealWidth = barVWidth;
									lst.Add(barV);
								}
								barVMax -= holeInterval;
								barVMin += holeInterval;
							}
						}

						// Field 3 places bars one cover below and one cover above the opening,
						// stepping outward by 100 and centred on the opening's mid-width. Bars at
						// or below zero, or at or above the wall height, are skipped.
						string[] objV2 = ary[3].Split(new char[]{','});
						int barV2Cnt = Convert.ToInt32(objV2[0]);
						if(!IsSingle)
							barV2Cnt /= 2;
						string barV2Len = objV2[1];
						string barV2Name = objV2[2];
						float barV2L = Convert.ToSingle(objV2[3]);
						if(barV2Cnt > 0) {
							Color barV2Color = Rcd.GetBarColor(barV2Len, false);
							float barV2Width = Rcd.GetBarDiameter(barV2Len, true, false);
							float barV2Max = posY - Cover;
							float barV2Min = posY + sizeY + Cover;
							float posXMax = posX + sizeX / 2 - barV2L / 2;
							float posXMin = posX + sizeX / 2 + barV2L / 2;
							for(int j = 0; j < barV2Cnt; j++) {
								if(barV2Max > 0.0f) {
									PointF start = new PointF(wall.Bottom.X + posXMax, minZ + barV2Max);
									PointF end = new PointF(wall.Bottom.X + posXMin, minZ + barV2Max);
									if(! wall.IsHorizontal) {
										start = new PointF(wall.Bottom.Y + posXMax, minZ + barV2Max);
										end = new PointF(wall.Bottom.Y + posXMin, minZ + barV2Max);
									}
									SYRALIO.LineObject barV2 = new SYRALIO.LineObject(start, end);
									barV2.Color = barV2Color;
									barV2.RealWidth = barV2Width;
									lst.Add(barV2);
								}
								if(barV2Min < sy2) {
									PointF start = new PointF(wall.Bottom.X + posXMax, minZ + barV2Min);
									PointF end = new PointF(wall.Bottom.X + posXMin, minZ + barV2Min);
									if(! wall.IsHorizontal) {
										start = new PointF(wall.Bottom.Y + posXMax, minZ + barV2Min);
										end = new PointF(wall.Bottom.Y + posXMin, minZ + barV2Min);
									}
									SYRALIO.LineObject barV2 = new SYRALIO.LineObject(start, end);
									barV2.Color = barV2Color;
									barV2.RealWidth = barV2Width;
									lst.Add(barV2);
								}
								barV2Max -= holeInterval;
								barV2Min += holeInterval;
							}
						}

						//斜め補強筋
						string[] objH = ary[4].Split(new char[]{','});
						int barHCnt = Convert.ToInt32(objH[0]);
						if(!IsSingle)
							barHCnt /= 2;
						string barHLen = objH[1];
						string barHName = objH[2];
						float barHL = Convert.ToSingle(objH[3]);
						if(barHCnt > 0) {
							Color barHColor = Rcd.GetBarColor(barHLen, false);
							float barHWidth = Rcd.GetBarDiameter(barHLen, true, false);
							// The diagonals are at 45°. Each runs from barHL·cos45 on one side of
							// a corner point to barHL·cos45 on the other, so its length is
							// 2·barHL. Example: barHL 300 gives a run of about 212 each way along
							// both axes.
							float angle = (float)Math.Sin(45 * Math.PI / 180);
							float cosAngle = (float)Math.Cos(45 * Math.PI / 180);

							// The corner points are the opening corners pushed out by the cover in
							// both directions. The four bars are built for the lower-left,
							// lower-right, upper-right and upper-left corners, in that order.
							float barHxMin = posX - Cover + (barHL * cosAngle);
							float barHxMax = posX - Cover - (barHL * cosAngle);
							float barHyMax = posY - Cover - (barHL * angle);
							float barHyMin = posY - Cover + (barHL * angle);
							PointF hPoint1 = new PointF(wall.Bottom.X + barHxMin, minZ + barHyMax);
							PointF hPoint2 = new PointF(wall.Bottom.X + barHxMax, minZ + barHyMin);
							if(! wall.IsHorizontal) {
								hPoint1 = new PointF(wall.Bottom.Y + barHxMin, minZ + barHyMax);
								hPoint2 = new PointF(wall.Bottom.Y + barHxMax, minZ + barHyMin);
							}
							SYRALIO.LineObject barH = new SYRALIO.LineObject(hPoint1, hPoint2);

							float barHxMin2 = posX + sizeX + Cover - (barHL * cosAngle);
							float barHxMax2 = posX + sizeX + Cover + (barHL * cosAngle);
							float barHyMax2 = posY - Cover - (barHL * angle);
							float barHyMin2 = posY - Cover + (barHL * angle);
							PointF h2Point1 = new PointF(wall.Bottom.X + barHxMin2, minZ + barHyMax2);
							PointF h2Point2 = new PointF(wall.Bottom.X + barHxMax2, minZ + barHyMin2);
							if(! wall.IsHorizontal) {
								h2Point1 = new PointF(wall.Bottom.Y + barHxMin2, minZ + barHyMax2);
								h2Point2 = new PointF(wall.Bottom.Y + barHxMax2, minZ + barHyMin2);
							}
							SYRALIO.LineObject barH2 = new SYRALIO.LineObject(h2Point1, h2Point2);

							float barHxMin3 = posX + sizeX + Cover - (barHL * cosAngle);
							float barHxMax3 = posX + sizeX + Cover + (barHL * cosAngle);
							float barHyMax3 = posY + sizeY + Cover + (barHL * angle);
							float barHyMin3 = posY + sizeY + Cover - (barHL * angle);
							PointF h3Point1 = new PointF(wall.Bottom.X + barHxMin3, minZ + barHyMax3);
							PointF h3Point2 = new PointF(wall.Bottom.X + barHxMax3, minZ + barHyMin3);
							if(! wall.IsHorizontal) {
								h3Point1 = new PointF(wall.Bottom.Y + barHxMin3, minZ + barHyMax3);
								h3Point2 = new PointF(wall.Bottom.Y + barHxMax3, minZ + barHyMin3);
							}
							SYRALIO.LineObject barH3 = new SYRALIO.LineObject(h3Point1, h3Point2);

							float barHxMin4 = posX - Cover + (barHL * cosAngle);
							float barHxMax4 = posX - Cover - (barHL * cosAngle);
							float barHyMax4 = posY + sizeY + Cover + (barHL * angle);
							float barHyMin4 = posY + sizeY + Cover - (barHL * angle);
							PointF h4Point1 = new PointF(wall.Bottom.X + barHxMin4, minZ + barHyMax4);
							PointF h4Point2 = new PointF(wall.Bottom.X + barHxMax4, minZ + barHyMin4);
							if(! wall.IsHorizontal) {
								h4Point1 = new PointF(wall.Bottom.Y + barHxMin4, minZ + barHyMax4);
								h4Point2 = new PointF(wall.Bottom.Y + barHxMax4, minZ + barHyMin4);
							}
							SYRALIO.LineObject barH4 = new SYRALIO.LineObject(h4Point1, h4Point2);
							
							// Each round adds the current four lines. The lower pair is then
							// replaced by GetTranslated(-100) and the upper pair by
							// GetTranslated(100), and the new objects are drawn in the next round.
							for(int j = 0; j < barHCnt; j++) {
								barH.Color = barHColor;
								barH.RealWidth = barHWidth;
								lst.Add(barH);
								barH2.Color = barHColor;
								barH2.RealWidth = barHWidth;
								lst.Add(barH2);
								barH3.Color = barHColor;
								barH3.RealWidth = barHWidth;
								lst.Add(barH3);
								barH4.Color = barHColor;
								barH4.RealWidth = barHWidth;
								lst.Add(barH4);
								barH = barH.GetTranslated(-holeInterval);
								barH2 = barH2.GetTranslated(-holeInterval);
								barH3 = barH3.GetTranslated(holeInterval);
								barH4 = barH4.GetTranslated(holeInterval);
							}
						}
					}
				}

				return lst;
			}
			catch(Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// 縦筋の3次元オブジェクトを取得する
		/// </summary>
		/// <param name="wall"></param>
		/// <param name="basePoint"></param>
		/// <param name="isLeftOutside"></param>
		/// <returns></returns>
		public List<SYRALIO.Line3D[]> GetVerticalBar3D(SYRALIO.LineObject wall, PointF basePoint, bool isLeftOutside)
		{
			// Builds 3D vertical bars as arrays of connected segments: bottom hook, bar piece, top
			// hook. Points are (across the thickness, along the wall, height above the base), and
			// openings split a bar into separate arrays.
			try {
				List<SYRALIO.Line3D[]> lst = new List<SYRALIO.Line3D[]>();
				float Length = wall.GetLength();
				float minZ = 0;
				float maxZ = 0;
				if(wall.Info.ContainsKey("Z0")) {
					minZ = Convert.ToSingle(wall.Info["Z0"]);
					maxZ = Convert.ToSingle(wall.Info["Z3"]);
				}
				float Height = maxZ - minZ;
				float sy = 0.0f;
				float ey = Height;
				float sy2 = 0.0f;
				float ey2 = Height;

				//開口部
				List<SYRALIO.Range> opens = new List<SYRALIO.Range>();
				for(int ii = 0; ii < wall.Opens.Count; ii++) {
					SYRALIO.OpenObject Open = wall.Opens[ii];
					string[] ary = Open.Tag.Split(new char[]{'|'});
					string[] obj = ary[1].Split(new char[]{','});
					float posX = Convert.ToSingle(obj[0]);
					float sizeX = Convert.ToSingle(obj[1]);
					float posY = Convert.ToSingle(obj[2]);
					float sizeY = Convert.ToSingle(obj[3]);
					PointF p1 = new PointF(posX, posY);
					PointF p2 = new PointF(posX + sizeX, posY + sizeY);
					SYRALIO.Range rng = new SYRALIO.Range(p1, p2);
					opens.Add(rng);
				}

				Fix fixBottomOut = null;
				Fix fixBottomIn = null;
				Fix fixTopOut = null;
				Fix fixTopIn = null;
				// Outer anchorage is read for every type, inner anchorage only for double walls.
				if(wall.Info.ContainsKey("FixBottomOut")) {
					fixBottomOut = new Fix();
					fixBottomOut.SetData("壁", "下端", "外側", wall.Info["FixBottomOut"].ToString());
				}
				if(wall.Info.ContainsKey("FixTopOut")) {
					fixTopOut = new Fix();
					fixTopOut.SetData("壁", "上端", "外側", wall.Info["FixTopOut"].ToString());
				}
				if(m_BarType != "ｼﾝｸﾞﾙ") {
					if(wall.Info.ContainsKey("FixBottomIn")) {
						fixBottomIn = new Fix();
						fixBottomIn.SetData("壁", "下端", "内側", wall.Info["FixBottomIn"].ToString());
					}
					if(wall.Info.ContainsKey("FixTopIn")) {
						fixTopIn = new Fix();
						fixTopIn.SetData("壁", "上端", "内側", wall.Info["FixTopIn"].ToString());
					}
				}
				// Each end moves out by A for "直線" or by B for "内曲げ"; with no anchorage it is set
				// back by the cover. Example: height 3000, Ko 40 and no anchorage give 40 to 2960.
				// An anchorage of another type leaves the end at the wall end.
				if(fixBottomOut != null) {
					if(fixBottomOut.Type == "直線")
						sy -= fixBottomOut.A;
					else if(fixBottomOut.Type == "内曲げ")
						sy -= fixBottomOut.B;
				}
				else {
					sy += this.m_Ko;
				}
				if(fixBottomIn != null) {
					if(fixBottomIn.Type == "直線")
						sy2 -= fixBottomIn.A;
					else if(fixBottomIn.Type == "内曲げ")
						sy2 -= fixBottomIn.B;
				}
				else {
					sy2 += this.m_Ko;
				}
				if(fixTopOut != null) {
					if(fixTopOut.Type == "直線")
						ey += fixTopOut.A;
					else if(fixTopOut.Type == "内曲げ")
						ey += fixTopOut.B;
				}
				else {
					ey -= this.m_Ko;
				}
				if(fixTopIn != null) {
					if(fixTopIn.Type == "直線")
						ey2 += fixTopIn.A;
					else if(fixTopIn.Type == "内曲げ")
						ey2 += fixTopIn.B;
				}
				else {
					ey2 -= this.m_Ko;
				}

				if(m_BarType == "ｼﾝｸﾞﾙ") {
					//シングル配筋の場合
					string barV = m_Bar.BarV.Bar;
					string barVS = m_Bar.BarV.Strength;
					float barVP = m_Bar.BarV.Pitch;
					float barVW = Rcd.GetBarDiameter(barV, true, false);
					Color barVColor = Rcd.GetBarColor(barV, false);
					string barVLen = string.Empty;
					float barVLenW = 0;
					Color barVLenColor = barVColor;
					bool lenFlag = false;
					if(barV.Length == 6) {
						lenFlag = true;
						barVLen = barV.Substring(0, 3);
						barVLenW = Rcd.GetBarDiameter(barVLen, true, false);
						barVLenColor = Rcd.GetBarColor(barVLen, false);
					}
					// Uses the same half-diameter shift as the plan marks, so the 3D bar lines up
					// with them.
					float skew = 0;
					if(isLeftOutside) {
						if(m_BarLayout == "ﾀﾃ筋が外")
							skew = -barVW / 2;
						else
							skew = +barVW / 2;
					}
					else {
						if(m_BarLayout == "ﾀﾃ筋が外")
							skew = +barVW / 2;
						else
							skew = -barVW / 2;
					}

					int loopCount = 0;
					for(float pos = basePoint.X; pos < Length;) {
						if(barVP == 0.0f)
							break;
						List<SYRALIO.Line3D> lines = new List<SYRALIO.Line3D>();
						List<SYRALIO.Range> opens2 = opens.FindAll(op => (op.Sx - this.Ko) <= pos && pos <= (op.Ex + this.Ko));

						//下端にフックがある場合
						SYRALIO.Line3D ptExtentionBottom = null;
						// The hook leg points across the thickness, and its side depends on which
						// face is outside and on the layer order. "内折り" also lowers the leg's end
						// by B.
						if(fixBottomOut != null) {
							if(fixBottomOut.Type == "内曲げ") {
								SYRALIO.Point3D exPoint0 = SYRALIO.Point3D.Null;
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skew, pos, sy, false);
								if(isLeftOutside) {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint0 = new SYRALIO.Point3D(skew + fixBottomOut.C, pos, sy, false);
									else
										exPoint0 = new SYRALIO.Point3D(skew - fixBottomOut.C, pos, sy, false);
								}
								else {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint0 = new SYRALIO.Point3D(skew - fixBottomOut.C, pos, sy, false);
									else
										exPoint0 = new SYRALIO.Point3D(skew + fixBottomOut.C, pos, sy, false);
								}
								ptExtentionBottom = new SYRALIO.Line3D(exPoint0, exPoint1);
							}
							else if(fixBottomOut.Type == "内折り") {
								SYRALIO.Point3D exPoint0 = SYRALIO.Point3D.Null;
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skew, pos, sy, false);
								if(isLeftOutside) {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint0 = new SYRALIO.Point3D(skew + fixBottomOut.C, pos, sy - fixBottomOut.B, false);
									else
										exPoint0 = new SYRALIO.Point3D(skew - fixBottomOut.C, pos, sy - fixBottomOut.B, false);
								}
								else {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint0 = new SYRALIO.Point3D(skew - fixBottomOut.C, pos, sy - fixBottomOut.B, false);
									else
										exPoint0 = new SYRALIO.Point3D(skew + fixBottomOut.C, pos, sy - fixBottomOut.B, false);
								}
								ptExtentionBottom = new SYRALIO.Line3D(exPoint0, exPoint1);
							}
							if(ptExtentionBottom != null) {
								ptExtentionBottom.Tag = "外";
								ptExtentionBottom.Info1 = barV;
								ptExtentionBottom.Info2 = barVS;
								ptExtentionBottom.Color = barVColor;
								if(lenFlag) {
									if(loopCount % 2 == 1) {
										ptExtentionBottom.Info1 = barVLen;
										ptExtentionBottom.Color = barVLenColor;
									}
								}
							}
						}

						// An unbroken bar forms one array, with the bottom hook placed before it.
						if(opens2.Count == 0) {
							SYRALIO.Point3D start = new SYRALIO.Point3D(skew, pos, sy, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skew, pos, ey, false);
							SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
							ptVerticalBar.Tag = "外";
							ptVerticalBar.Info1 = barV;
							ptVerticalBar.Info2 = barVS;
							ptVerticalBar.Color = barVColor;
							if(lenFlag) {
								if(loopCount % 2 == 1) {
									ptVerticalBar.Info1 = barVLen;
									ptVerticalBar.Color = barVLenColor;
								}
							}
							if(ptExtentionBottom != null)
								lines.Add(ptExtentionBottom);
							lines.Add(ptVerticalBar);
						}
						else {
							// Pieces come from GetSubtracted with each opening's height range
							// widened by the cover, and are kept when their overlap with the wall
							// is at least one pitch. The bottom hook joins only piece 0. Each
							// array is closed at a piece boundary so that the last piece can take
							// the top hook.
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens2.Count; i++) {
								SYRALIO.Range rrng = opens2[i];
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(skew, rrng.Sy - this.Ko),
										   new PointF(skew, rrng.Ey + this.Ko));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterVertical = new SYRALIO.LineObject(new PointF(skew, sy), new PointF(skew, ey));
							SYRALIO.Lines ptVerticals = ptCenterVertical.GetSubtracted(pts);
							for(int i = 0; i < ptVerticals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptVerticals[i];
								//分割要素のうち、壁と重なっている部分を求める
								SYRALIO.LineObject ptBase = new SYRALIO.LineObject(new PointF(skew, 0), new PointF(skew, Height));
								SYRALIO.LineObject ptRet = ptDiv.GetDuplicated(ptBase);
								if(ptRet != null) {
									float Len = ptRet.GetLength();
									if(Len >= barVP) {
										SYRALIO.Point3D start = new SYRALIO.Point3D(skew, pos, ptDiv.Bottom.Y, false);
										SYRALIO.Point3D end = new SYRALIO.Point3D(skew, pos, ptDiv.Top.Y, false);
										SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
										ptVerticalBar.Tag = "外";
										ptVerticalBar.Info1 = barV;
										ptVerticalBar.Info2 = barVS;
										ptVerticalBar.Color = barVColor;
										if(lenFlag) {
											if(loopCount % 2 == 1) {
												ptVerticalBar.Info1 = barVLen;
												ptVerticalBar.Color = barVLenColor;
											}
										}
										if(i == 0 && ptExtentionBottom != null)
											lines.Add(ptExtentionBottom);
										lines.Add(ptVerticalBar);

										//分割されたブロックの境界で配置データを区切る
										if(i < ptVerticals.Count - 1) {
											lst.Add(lines.ToArray());
											lines.Clear();
										}
									}
								}
							}
						}

						//上端にフックがある場合
						SYRALIO.Line3D ptExtentionTop = null;
						if(fixTopOut != null) {
							if(fixTopOut.Type == "内曲げ") {
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skew, pos, ey, false);
								SYRALIO.Point3D exPoint2 = SYRALIO.Point3D.Null;
								if(isLeftOutside) {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint2 = new SYRALIO.Point3D(skew + fixTopOut.C, pos, ey, false);
									else
										exPoint2 = new SYRALIO.Point3D(skew - fixTopOut.C, pos, ey, false);
								}
								else {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint2 = new SYRALIO.Point3D(skew - fixTopOut.C, pos, ey, false);
									else
										exPoint2 = new SYRALIO.Point3D(skew + fixTopOut.C, pos, ey, false);
								}
								ptExtentionTop = new SYRALIO.Line3D(exPoint1, exPoint2);
							}
							else if(fixTopOut.Type == "内折り") {
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skew, pos, ey, false);
								SYRALIO.Point3D exPoint2 = SYRALIO.Point3D.Null;
								if(isLeftOutside) {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint2 = new SYRALIO.Point3D(skew + fixTopOut.C, pos, ey + fixTopOut.B, false);
									else
										exPoint2 = new SYRALIO.Point3D(skew - fixTopOut.C, pos, ey + fixTopOut.B, false);
								}
								else {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint2 = new SYRALIO.Point3D(skew - fixTopOut.C, pos, ey + fixTopOut.B, false);
									else
										exPoint2 = new SYRALIO.Point3D(skew + fixTopOut.C, pos, ey + fixTopOut.B, false);
								}
								ptExtentionTop = new SYRALIO.Line3D(exPoint1, exPoint2);
							}
							if(ptExtentionTop != null) {
								ptExtentionTop.Tag = "外";
								ptExtentionTop.Info1 = barV;
								ptExtentionTop.Info2 = barVS;
								ptExtentionTop.Color = barVColor;
								if(lenFlag) {
									if(loopCount % 2 == 1) {
										ptExtentionTop.Info1 = barVLen;
										ptExtentionTop.Color = barVLenColor;
									}
								}
								// The top hook is attached only when the current array holds a
								// piece; if the last piece was dropped, the hook is dropped as
								// well.
								if(lines.Count > 0)
									lines.Add(ptExtentionTop);
							}
						}
						if(lines.Count > 0)
							lst.Add(lines.ToArray());

						pos += barVP;
						loopCount++;
					}
				}
				else {
					// Loads per-form bar names, strengths and pitches, with the "ﾓﾁｱﾐ" values as
					// the default for both faces.
					string barVOuter = m_Bar.BarV.Bar;
					string barVInner = m_Bar.BarV.Bar;
					string barHOuter = m_Bar.BarH.Bar;
					string barHInner = m_Bar.BarH.Bar;
					string barVOuterS = m_Bar.BarV.Strength;
					string barVInnerS = barVOuterS;
					float barVOuterP = m_Bar.BarV.Pitch;
					float barVInnerP = m_Bar.BarV.Pitch;
					if(m_BarForm == "ﾓﾁｱﾐ内外") {
						barVOuter = Bar.BarVOuter.Bar;
						barVInner = Bar.BarVInner.Bar;
						barHOuter = Bar.BarHOuter.Bar;
						barHInner = Bar.BarHInner.Bar;
						barVOuterS = Bar.BarVOuter.Strength;
						barVInnerS = Bar.BarVInner.Strength;
						barVOuterP = Bar.BarVOuter.Pitch;
						barVInnerP = Bar.BarVInner.Pitch;
					}
					else if(m_BarForm == "分割") {
						barVOuter = Bar.BarVOuterMiddle.Bar;
						barVInner = Bar.BarVInnerMiddle.Bar;
						barHOuter = Bar.BarHOuterMiddle.Bar;
						barHInner = Bar.BarHInnerMiddle.Bar;
						barVOuterS = Bar.BarVOuterMiddle.Strength;
						barVInnerS = Bar.BarVInnerMiddle.Strength;
						barVOuterP = Bar.BarVOuterMiddle.Pitch;
						barVInnerP = Bar.BarVInnerMiddle.Pitch;
					}
					float barVOuterW = Rcd.GetBarDiameter(barVOuter, true, false);
					float barVInnerW = Rcd.GetBarDiameter(barVInner, true, false);
					float barHOuterW = Rcd.GetBarDiameter(barHOuter, true, false);
					float barHInnerW = Rcd.GetBarDiameter(barHInner, true, false);
					string barVOuterLen = string.Empty;
					string barVInnerLen = string.Empty;
					float barVOuterLenW = 0.0f;
					float barVInnerLenW = 0.0f;
					bool isVOuter2 = false;
					bool isVInner2 = false;

					if(barVOuter.Length == 6) {
						isVOuter2 = true;
						barVOuterLen = barVOuter.Substring(0, 3);
						barVOuterLenW = Rcd.GetBarDiameter(barVOuterLen, true, false);
					}
					if(barVInner.Length == 6) {
						isVInner2 = true;
						barVInnerLen = barVInner.Substring(0, 3);
						barVInnerLenW = Rcd.GetBarDiameter(barVInnerLen, true, false);
					}

					// The "Edge" string holds '|'-separated fields. Fields 2 and 3 are used here,
					// each a comma list of bar, strength, length and spacing for one set of edge
					// reinforcement at opening ends. Fields 0 and 1 serve the horizontal bars.
					string[] aryEdUp = null;
					string[] aryEdDown = null;
					if(wall.Info.ContainsKey("Edge")) {
						string[] str1 = wall.Info["Edge"].ToString().Split(new char[]{'|'});
						aryEdUp = str1[2].Split(new char[]{','});
						aryEdDown = str1[3].Split(new char[]{','});
					}

					float skewOuter = 0;
					float skewInner = 0;
					float len = 0;
					float len2 = 0;
					float lenInner = 0;
					float len2Inner = 0;
					string barV = string.Empty;
					string barV2 = string.Empty;
					string barVLen = string.Empty;
					string barV2Len = string.Empty;
					string barH = string.Empty;
					string barVS = string.Empty;
					string barV2S = string.Empty;
					float barVP = 0.0f;
					float barV2P = 0.0f;
					Color barVColor = Color.Black;
					Color barV2Color = Color.Black;
					Color barVLenColor = Color.Black;
					Color barV2LenColor = Color.Black;
					Fix fixBottomBar = null;
					Fix fixTopBar = null;
					Fix fixBottomBar2 = null;
					Fix fixTopBar2 = null;

					// The near row (skewOuter, negative side) and the far row (skewInner) take
					// their ends, bar, strength, pitch, colour and anchorage from the outer or the
					// inner face, depending on which side is outside. This lets the loop below be
					// written once.
					if(isLeftOutside) {
						if(m_BarLayout == "ﾀﾃ筋が外") {
							skewOuter = -this.t / 2 + this.Ko + barVOuterW / 2;
							skewInner = +this.t / 2 - this.Ki - barVInnerW / 2;
						}
						else {
							skewOuter = -this.t / 2 + this.Ko + barHOuterW + barVOuterW / 2;
							skewInner = +this.t / 2 - this.Ki - barHInnerW - barVInnerW / 2;
						}
						len = sy;
						len2 = ey;
						lenInner = sy2;
						len2Inner = ey2;
						barV = barVOuter;
						barV2 = barVInner;
						barH = barHOuter;
						barVS = barVOuterS;
						barV2S = barVInnerS;
						barVP = barVOuterP;
						barV2P = barVInnerP;
						barVColor = Rcd.GetBarColor(barVOuter, false);
						barV2Color = Rcd.GetBarColor(barVInner, false);
						if(barVOuter.Length == 6) {
							isVOuter2 = true;
							barVLen = barVOuterLen;
							barVLenColor = Rcd.GetBarColor(barVOuterLen, false);
						}
						if(barVInner.Length == 6) {
							isVInner2 = true;
							barV2Len = barVInnerLen;
							barV2LenColor = Rcd.GetBarColor(barVInnerLen, false);
						}
						fixBottomBar = fixBottomOut;
						fixTopBar = fixTopOut;
						fixBottomBar2 = fixBottomIn;
						fixTopBar2 = fixTopIn;
					}
					else {
						if(m_BarLayout == "ﾀﾃ筋が外") {
							skewOuter = -this.t / 2 + this.Ki + barVInnerW / 2;
							skewInner = +this.t / 2 - this.Ko - barVOuterW / 2;
						}
						else {
							skewOuter = -this.t / 2 + this.Ki + barHInnerW + barVInnerW / 2;
							skewInner = +this.t / 2 - this.Ko - barHOuterW - barVOuterW / 2;
						}
						len = sy2;
						len2 = ey2;
						lenInner = sy;
						len2Inner = ey;
						barV = barVInner;
						barV2 = barVOuter;
						barH = barHInner;
						barVS = barVInnerS;
						barV2S = barVOuterS;
						barVP = barVInnerP;
						barV2P = barVOuterP;
						barVColor = Rcd.GetBarColor(barVInner, false);
						barV2Color = Rcd.GetBarColor(barVOuter, false);
						if(barVOuter.Length == 6) {
							isVInner2 = true;
							barV2Len = barVOuterLen;
							barV2LenColor = Rcd.GetBarColor(barVOuterLen, false);
						}
						if(barVInner.Length == 6) {
							isVOuter2 = true;
							barVLen = barVInnerLen;
							barVLenColor = Rcd.GetBarColor(barVInnerLen, false);
						}
						fixBottomBar = fixBottomIn;
						fixTopBar = fixTopIn;
						fixBottomBar2 = fixBottomOut;
						fixTopBar2 = fixTopOut;
					}

					int loopCount = 0;
					float pos = basePoint.X;
					float pos2 = basePoint.X;
					// Staggering moves the far row by half the outer pitch when the left side is
					// outside, and otherwise moves the near row by half the inner pitch.
					if(m_BarType == "ﾁﾄﾞﾘ") {
						if(isLeftOutside)
							pos2 = pos + barVOuterP / 2;
						else
							pos = pos2 + barVInnerP / 2;
					}

					// Both rows must fit for another round, so the loop ends as soon as either row
					// passes the length. A zero pitch on either row also stops it.
					while(pos < Length && pos2 < Length) {
						if(barVP == 0.0f || barV2P == 0.0f)
							break;

						//手前側の縦筋
						List<SYRALIO.Line3D> lines = new List<SYRALIO.Line3D>();
						List<SYRALIO.Range> opens2 = opens.FindAll(op => (op.Sx - this.Ko) <= pos && pos <= (op.Ex + this.Ko));

						SYRALIO.Line3D ptExtentionBottom = null;
						if(fixBottomBar != null) {
							// Near-row hooks point toward +X, into the wall; the far-row hooks
							// below point toward -X.
							if(fixBottomBar.Type == "内曲げ") {
								SYRALIO.Point3D exPoint0 = new SYRALIO.Point3D(skewOuter + fixBottomBar.C, pos, len, false);
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewOuter, pos, len, false);
								ptExtentionBottom = new SYRALIO.Line3D(exPoint0, exPoint1);
							}
							else if(fixBottomBar.Type == "内折り") {
								SYRALIO.Point3D exPoint0 = new SYRALIO.Point3D(skewOuter + fixBottomBar.C, pos, len - fixBottomBar.B, false);
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewOuter, pos, len, false);
								ptExtentionBottom = new SYRALIO.Line3D(exPoint0, exPoint1);
							}
							if(ptExtentionBottom != null) {
								if(isLeftOutside)
									ptExtentionBottom.Tag = "外";
								else
									ptExtentionBottom.Tag = "内";
								ptExtentionBottom.Info1 = barV;
								ptExtentionBottom.Info2 = barVS;
								ptExtentionBottom.Color = barVColor;
								if(isVOuter2) {
									if(loopCount % 2 == 1) {
										ptExtentionBottom.Info1 = barVLen;
										ptExtentionBottom.Color = barVLenColor;
									}
								}
							}
						}

						if(opens2.Count == 0) {
							SYRALIO.Point3D start = new SYRALIO.Point3D(skewOuter, pos, len, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skewOuter, pos, len2, false);
							SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
							if(isLeftOutside)
								ptVerticalBar.Tag = "外";
							else
								ptVerticalBar.Tag = "内";
							ptVerticalBar.Info1 = barV;
							ptVerticalBar.Info2 = barVS;
							ptVerticalBar.Color = barVColor;
							if(isVOuter2) {
								if(loopCount % 2 == 1) {
									ptVerticalBar.Info1 = barVLen;
									ptVerticalBar.Color = barVLenColor;
								}
							}
							if(ptExtentionBottom != null)
								lines.Add(ptExtentionBottom);
							lines.Add(ptVerticalBar);
						}
						else {
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens2.Count; i++) {
								SYRALIO.Range rrng = opens2[i];
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(skewOuter, rrng.Sy - this.Ko),
										   new PointF(skewOuter, rrng.Ey + this.Ko));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterVertical = new SYRALIO.LineObject(new PointF(skewOuter, len), new PointF(skewOuter, len2));
							SYRALIO.Lines ptVerticals = ptCenterVertical.GetSubtracted(pts);
							for(int i = 0; i < ptVerticals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptVerticals[i];
								//分割要素のうち、壁と重なっている部分を求める
								SYRALIO.LineObject ptBase = new SYRALIO.LineObject(new PointF(skewOuter, 0), new PointF(skewOuter, Height));
								SYRALIO.LineObject ptRet = ptDiv.GetDuplicated(ptBase);
								if(ptRet != null) {
									float Len = ptRet.GetLength();
									if(Len >= barVP) {
										SYRALIO.Point3D start = new SYRALIO.Point3D(skewOuter, pos, ptDiv.Bottom.Y, false);
										SYRALIO.Point3D end = new SYRALIO.Point3D(skewOuter, pos, ptDiv.Top.Y, false);
										SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
										if(isLeftOutside)
											ptVerticalBar.Tag = "外";
										else
											ptVerticalBar.Tag = "内";
										ptVerticalBar.Info1 = barV;
										ptVerticalBar.Info2 = barVS;
										ptVerticalBar.Color = barVColor;
										if(isVOuter2) {
											if(loopCount % 2 == 1) {
												ptVerticalBar.Info1 = barVLen;
												ptVerticalBar.Color = barVLenColor;
											}
										}
										if(i == 0 && ptExtentionBottom != null)
											lines.Add(ptExtentionBottom);
										lines.Add(ptVerticalBar);

										//分割されたブロックの境界で配置データを区切る
										if(i < ptVerticals.Count - 1) {
											lst.Add(lines.ToArray());
											lines.Clear();
										}

										//開口上側の端部補強筋を作図する
										if(aryEdUp != null && aryEdUp[0] != string.Empty) {
											// The first set is drawn on odd-indexed pieces,
											// anchored at the piece's lower end; the second set
											// goes on even-indexed pieces at the upper end. "壁筋合せ"
											// in the bar or strength field means the current wall
											// bar or strength is used.
											if(i % 2 == 1) {
												string bar = aryEdUp[0];
												if(bar == "壁筋合せ")
													bar = barV;
												string strS = aryEdUp[1];
												if(strS == "壁筋合せ")
													strS = barVS;
												float L = Convert.ToSingle(aryEdUp[2]);
												// The spacing field thins out the set. "1本おき" gives
												// cnt 2, so only even loop counts get one. "2本おき"
												// gives cnt 3, so loop counts 0, 3, 6 and so on. Any
												// other value gives cnt 1, a set at every bar.
												float pitch = barVP;
												if(aryEdUp[3] == "1本おき")
													pitch = 2 * barVP;
												else if(aryEdUp[3] == "2本おき")
													pitch = 3 * barVP;
												Color clr = Rcd.GetBarColor(bar, false);
												int cnt = (int)(pitch / barVP);
												if(cnt == 0)
													cnt = 1;
												if(loopCount % cnt == 0) {
													// Each set is a U of three segments: a leg of length
													// L along the near face, a crossing to the far face,
													// and a leg back along the far face. It is offset
													// along the wall by half the horizontal diameter
													// plus half its own, so it sits beside the vertical
													// bar.
													List<SYRALIO.Line3D> sub = new List<SYRALIO.Line3D>();
													float wHorz = Rcd.GetBarDiameter(barH, true, false);
													float wUp = Rcd.GetBarDiameter(bar, true, false);
													SYRALIO.Point3D st1 = new SYRALIO.Point3D(skewOuter, pos + wHorz / 2 + wUp / 2, ptDiv.Bottom.Y + wUp / 2 + L, false);
													SYRALIO.Point3D ed1 = new SYRALIO.Point3D(skewOuter, pos + wHorz / 2 + wUp / 2, ptDiv.Bottom.Y + wUp / 2, false);
													SYRALIO.Line3D ln1 = new SYRALIO.Line3D(st1, ed1);
													ln1.Color = clr;
													ln1.Tag = "端部補強筋";
													ln1.Info1 = bar;
													ln1.Info2 = strS;
													sub.Add(ln1);
													st1 = new SYRALIO.Point3D(skewOuter, pos + wHorz / 2 + wUp / 2, ptDiv.Bottom.Y + wUp / 2, false);
													ed1 = new SYRALIO.Point3D(skewInner, pos + wHorz / 2 + wUp / 2, ptDiv.Bottom.Y + wUp / 2, false);
													ln1 = new SYRALIO.Line3D(st1, ed1);
													ln1.Color = clr;
													ln1.Tag = "端部補強筋";
													ln1.Info1 = bar;
													ln1.Info2 = strS;
													sub.Add(ln1);
													st1 = new SYRALIO.Point3D(skewInner, pos + wHorz / 2 + wUp / 2, ptDiv.Bottom.Y + wUp / 2, false);
													ed1 = new SYRALIO.Point3D(skewInner, pos + wHorz / 2 + wUp / 2, ptDiv.Bottom.Y + wUp / 2 + L, false);
													ln1 = new SYRALIO.Line3D(st1, ed1);
													ln1.Color = clr;
													ln1.Tag = "端部補強筋";
													ln1.Info1 = bar;
													ln1.Info2 = strS;
													sub.Add(ln1);
													lst.Add(sub.ToArray());
												}
											}
										}

										//開口下側の端部補強筋を作図する
										if(aryEdDown != null && aryEdDown[0] != string.Empty) {
											// The second set mirrors the first at the piece's
											// upper end, with its legs hanging down by L.
											if(i % 2 == 0) {
												string bar = aryEdDown[0];
												if(bar == "壁筋合せ")
													bar = barV;
												string strS = aryEdDown[1];
												if(strS == "壁筋合せ")
													strS = barVS;
												float L = Convert.ToSingle(aryEdDown[2]);
												float pitch = barVP;
												if(aryEdDown[3] == "1本おき")
													pitch = 2 * barVP;
												else if(aryEdDown[3] == "2本おき")
													pitch = 3 * barVP;
												Color clr = Rcd.GetBarColor(bar, false);
												int cnt = (int)(pitch / barVP);
												if(cnt == 0)
													cnt = 1;
												if(loopCount % cnt == 0) {
													List<SYRALIO.Line3D> sub = new List<SYRALIO.Line3D>();
													float wHorz = Rcd.GetBarDiameter(barH, true, false);
													float wDown = Rcd.GetBarDiameter(bar, true, false);
													SYRALIO.Point3D st1 = new SYRALIO.Point3D(skewOuter, pos + wHorz / 2 + wDown / 2, ptDiv.Top.Y - wDown / 2 - L, false);
													SYRALIO.Point3D ed1 = new SYRALIO.Point3D(skewOuter, pos + wHorz / 2 + wDown / 2, ptDiv.Top.Y - wDown / 2, false);
													SYRALIO.Line3D ln1 = new SYRALIO.Line3D(st1, ed1);
													ln1.Color = clr;
													ln1.Tag = "端部補強筋";
													ln1.Info1 = bar;
													ln1.Info2 = strS;
													sub.Add(ln1);
													st1 = new SYRALIO.Point3D(skewOuter, pos + wHorz / 2 + wDown / 2, ptDiv.Top.Y - wDown / 2, false);
													ed1 = new SYRALIO.Point3D(skewInner, pos + wHorz / 2 + wDown / 2, ptDiv.Top.Y - wDown / 2, false);
													ln1 = new SYRALIO.Line3D(st1, ed1);
													ln1.Color = clr;
													ln1.Tag = "端部補強筋";
													ln1.Info1 = bar;
													ln1.Info2 = strS;
													sub.Add(ln1);
													st1 = new SYRALIO.Point3D(skewInner, pos + wHorz / 2 + wDown / 2, ptDiv.Top.Y - wDown / 2, false);
													ed1 = new SYRALIO.Point3D(skewInner, pos + wHorz / 2 + wDown / 2, ptDiv.Top.Y - wDown / 2 - L, false);
													ln1 = new SYRALIO.Line3D(st1, ed1);
													ln1.Color = clr;
													ln1.Tag = "端部補強筋";
													ln1.Info1 = bar;
													ln1.Info2 = strS;
													sub.Add(ln1);
													lst.Add(sub.ToArray());
												}
											}
										}
									}
								}
							}
						}
						SYRALIO.Line3D ptExtentionTop = null;
						if(fixTopBar != null) {
							if(fixTopBar.Type == "内曲げ") {
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewOuter, pos, len2, false);
								SYRALIO.Point3D exPoint2 = new SYRALIO.Point3D(skewOuter + fixTopBar.C, pos, len2, false);
								ptExtentionTop = new SYRALIO.Line3D(exPoint1, exPoint2);
							}
							else if(fixTopBar.Type == "内折り") {
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewOuter, pos, len2, false);
								SYRALIO.Point3D exPoint2 = new SYRALIO.Point3D(skewOuter + fixTopBar.C, pos, len2 + fixTopBar.B, false);
								ptExtentionTop = new SYRALIO.Line3D(exPoint1, exPoint2);
							}
							if(ptExtentionTop != null) {
								if(isLeftOutside)
									ptExtentionTop.Tag = "外";
								else
									ptExtentionTop.Tag = "内";
								ptExtentionTop.Info1 = barV;
								ptExtentionTop.Info2 = barVS;
								ptExtentionTop.Color = barVColor;
								if(isVOuter2) {
									if(loopCount % 2 == 1) {
										ptExtentionTop.Info1 = barVLen;
										ptExtentionTop.Color = barVLenColor;
									}
								}
								if(lines.Count > 0)
									lines.Add(ptExtentionTop);
							}
						}
						// The near row's last array is emitted here; the far row then repeats the
						// same steps at pos2.
						if(lines.Count > 0)
							lst.Add(lines.ToArray());

						//奥側の縦筋
						List<SYRALIO.Line3D> lines2 = new List<SYRALIO.Line3D>();
						List<SYRALIO.Range> opens3 = opens.FindAll(op => (op.Sx - this.Ko) <= pos2 && pos2 <= (op.Ex + this.Ko));

						SYRALIO.Line3D ptExtentionBottom2 = null;
						if(fixBottomBar2 != null) {
							if(fixBottomBar2.Type == "内曲げ") {
								SYRALIO.Point3D exPoint0 = new SYRALIO.Point3D(skewInner - fixBottomBar2.C, pos2, lenInner, false);
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewInner, pos2, lenInner, false);
								ptExtentionBottom2 = new SYRALIO.Line3D(exPoint0, exPoint1);
							}
							else if(fixBottomBar2.Type == "内折り") {
								SYRALIO.Point3D exPoint0 = new SYRALIO.Point3D(skewInner - fixBottomBar2.C, pos2, lenInner - fixBottomBar2.B, false);
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewInner, pos2, lenInner, false);
								ptExtentionBottom2 = new SYRALIO.Line3D(exPoint0, exPoint1);
							}
							if(ptExtentionBottom2 != null) {
								if(isLeftOutside)
									ptExtentionBottom2.Tag = "内";
								else
									ptExtentionBottom2.Tag = "外";
								ptExtentionBottom2.Info1 = barV2;
								ptExtentionBottom2.Info2 = barV2S;
								ptExtentionBottom2.Color = barV2Color;
								if(isVInner2) {
									if(loopCount % 2 == 1) {
										ptExtentionBottom2.Info1 = barV2Len;
										ptExtentionBottom2.Color = barV2LenColor;
									}
								}
							}
						}
						if(opens3.Count == 0) {
							SYRALIO.Point3D start = new SYRALIO.Point3D(skewInner, pos2, lenInner, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skewInner, pos2, len2Inner, false);
							SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
							if(isLeftOutside)
								ptVerticalBar.Tag = "内";
							else
								ptVerticalBar.Tag = "外";
							ptVerticalBar.Info1 = barV2;
							ptVerticalBar.Info2 = barV2S;
							ptVerticalBar.Color = barV2Color;
							if(isVInner2) {
								if(loopCount % 2 == 1) {
									ptVerticalBar.Info1 = barV2Len;
									ptVerticalBar.Color = barV2LenColor;
								}
							}
							if(ptExtentionBottom2 != null)
								lines2.Add(ptExtentionBottom2);
							lines2.Add(ptVerticalBar);
						}
						else {
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens3.Count; i++) {
								SYRALIO.Range rrng = opens3[i];
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(skewInner, rrng.Sy - this.Ko),
										   new PointF(skewInner, rrng.Ey + this.Ko));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterVertical = new SYRALIO.LineObject(new PointF(skewInner, lenInner), new PointF(skewInner, len2Inner));
							SYRALIO.Lines ptVerticals = ptCenterVertical.GetSubtracted(pts);
							for(int i = 0; i < ptVerticals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptVerticals[i];
								//分割要素のうち、壁と重なっている部分を求める
								SYRALIO.LineObject ptBase = new SYRALIO.LineObject(new PointF(skewInner, 0), new PointF(skewInner, Height));
								SYRALIO.LineObject ptRet = ptDiv.GetDuplicated(ptBase);
								if(ptRet != null) {
									float Len = ptRet.GetLength();
									// Far-row pieces are measured against the far row's own pitch.
									if(Len >= barV2P) {
										SYRALIO.Point3D start = new SYRALIO.Point3D(skewInner, pos2, ptDiv.Bottom.Y, false);
										SYRALIO.Point3D end = new SYRALIO.Point3D(skewInner, pos2, ptDiv.Top.Y, false);
										SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
										if(isLeftOutside)
											ptVerticalBar.Tag = "内";
										else
											ptVerticalBar.Tag = "外";
										ptVerticalBar.Info1 = barV2;
										ptVerticalBar.Info2 = barV2S;
										ptVerticalBar.Color = barV2Color;
										if(isVInner2) {
											if(loopCount % 2 == 1) {
												ptVerticalBar.Info1 = barV2Len;
												ptVerticalBar.Color = barV2LenColor;
											}
										}
										if(i == 0 && ptExtentionBottom2 != null)
											lines2.Add(ptExtentionBottom2);
										lines2.Add(ptVerticalBar);

										//分割されたブロックの境界で配置データを区切る
										if(i < ptVerticals.Count - 1) {
											lst.Add(lines2.ToArray());
											lines2.Clear();
										}
									}
								}
							}
						}
						SYRALIO.Line3D ptExtentionTop2 = null;
						if(fixTopBar2 != null) {
							if(fixTopBar2.Type == "内曲げ") {
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewInner, pos2, len2Inner, false);
								SYRALIO.Point3D exPoint2 = new SYRALIO.Point3D(skewInner - fixTopBar2.C, pos2, len2Inner, false);
								ptExtentionTop2 = new SYRALIO.Line3D(exPoint1, exPoint2);
							}
							else if(fixTopBar2.Type == "内折り") {
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewInner, pos2, len2Inner, false);
								SYRALIO.Point3D exPoint2 = new SYRALIO.Point3D(skewInner - fixTopBar2.C, pos2, len2Inner + fixTopBar2.B, false);
								ptExtentionTop2 = new SYRALIO.Line3D(exPoint1, exPoint2);
							}
							if(ptExtentionTop2 != null) {
								if(isLeftOutside)
									ptExtentionTop2.Tag = "内";
								else
									ptExtentionTop2.Tag = "外";
								ptExtentionTop2.Info1 = barV2;
								ptExtentionTop2.Info2 = barV2S;
								ptExtentionTop2.Color = barV2Color;
								if(isVInner2) {
									if(loopCount % 2 == 1) {
										ptExtentionTop2.Info1 = barV2Len;
										ptExtentionTop2.Color = barV2LenColor;
									}
								}
								if(lines2.Count > 0)
									lines2.Add(ptExtentionTop2);
							}
						}
						if(lines2.Count > 0)
							lst.Add(lines2.ToArray());

						// Each row advances by its own pitch, which keeps a staggered offset
						// constant while the pitches match.
						pos += barVP;
						pos2 += barV2P;
						loopCount++;
					}
				}

				return lst;
			}
			catch(Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// 縦筋の図面オブジェクトを取得する
		/// </summary>
		/// <param name="wall"></param>
		/// <param name="basePoint"></param>
		/// <param name="isLeftOutside"></param>
		/// <returns></returns>
		public List<SYRALIO.Line3D> GetVerticalBar(SYRALIO.LineObject wall, PointF basePoint, bool isLeftOutside)
		{
			// A lighter 3D variant that returns single segments: no hooks, no colour and no
			// strength. Info1 holds the bar name, and for double walls Tag holds the face. The
			// bars span from the Z0 value to the Z3 value.
			try {
				List<SYRALIO.Line3D> lst = new List<SYRALIO.Line3D>();
				float Length = wall.GetLength();
				float minZ = 0;
				float maxZ = 0;
				if(wall.Info.ContainsKey("Z0")) {
					minZ = Convert.ToSingle(wall.Info["Z0"]);
					maxZ = Convert.ToSingle(wall.Info["Z3"]);
				}
				float sy = minZ;
				float sy2 = maxZ;

				//開口部
				List<SYRALIO.Range> opens = new List<SYRALIO.Range>();
				for(int ii = 0; ii < wall.Opens.Count; ii++) {
					SYRALIO.OpenObject Open = wall.Opens[ii];
					string[] ary = Open.Tag.Split(new char[]{'|'});
					string[] obj = ary[1].Split(new char[]{','});
					float posX = Convert.ToSingle(obj[0]);
					float sizeX = Convert.ToSingle(obj[1]);
					float posY = Convert.ToSingle(obj[2]);
					float sizeY = Convert.ToSingle(obj[3]);
					PointF p1 = new PointF(posX, posY);
					PointF p2 = new PointF(posX + sizeX, posY + sizeY);
					SYRALIO.Range rng = new SYRALIO.Range(p1, p2);
					opens.Add(rng);
				}

				if(m_BarType == "ｼﾝｸﾞﾙ") {
					string barV = m_Bar.BarV.Bar;
					float barVP = m_Bar.BarV.Pitch;
					float barVW = Rcd.GetBarDiameter(barV, true, false);
					string barVLen = string.Empty;
					// Here a six-character bar is split completely: the last three characters name
					// the even-numbered bars and the first three the odd-numbered ones.
					if(barV.Length == 6) {
						barVLen = barV.Substring(0, 3);
						barV = barV.Substring(3);
					}
					float skew = 0;
					if(isLeftOutside) {
						if(m_BarLayout == "ﾀﾃ筋が外")
							skew = -barVW / 2;
						else
							skew = +barVW / 2;
					}
					else {
						if(m_BarLayout == "ﾀﾃ筋が外")
							skew = +barVW / 2;
						else
							skew = -barVW / 2;
					}
					int loopCount = 0;
					for(float pos = basePoint.X; pos < Length; ) {
						if(barVP == 0.0f)
							break;
						List<SYRALIO.Range> opens2 = opens.FindAll(op => (op.Sx - this.Ko) <= pos && pos <= (op.Ex + this.Ko));
						if(opens2.Count == 0) {
							SYRALIO.Point3D start = new SYRALIO.Point3D(skew, pos, sy, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skew, pos, sy2, false);
							SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
							ptVerticalBar.Info1 = barV;
							if(barVLen != string.Empty && loopCount % 2 == 1)
								ptVerticalBar.Info1 = barVLen;
							lst.Add(ptVerticalBar);
						}
						else {
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens2.Count; i++) {
								SYRALIO.Range rrng = opens2[i];
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(skew, rrng.Sy - this.Ko),
										   new PointF(skew, rrng.Ey + this.Ko));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterVertical = new SYRALIO.LineObject(new PointF(skew, sy), new PointF(skew, sy2));
							SYRALIO.Lines ptVerticals = ptCenterVertical.GetSubtracted(pts);
							for(int i = 0; i < ptVerticals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptVerticals[i];
								float Len = ptDiv.GetLength();
								// Pieces are tested by their own length against the pitch, with no
								// clipping to the wall.
								if(Len >= barVP) {
									SYRALIO.Point3D start = new SYRALIO.Point3D(skew, pos, ptDiv.Sy, false);
									SYRALIO.Point3D end = new SYRALIO.Point3D(skew, pos, ptDiv.Ey, false);
									SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
									ptVerticalBar.Info1 = barV;
									if(barVLen != string.Empty && loopCount % 2 == 1)
										ptVerticalBar.Info1 = barVLen;
									lst.Add(ptVerticalBar);
								}
							}
						}
						pos += barVP;
						loopCount++;
					}
				}
				else {
					string barVOuter = m_Bar.BarV.Bar;
					string barVInner = m_Bar.BarV.Bar;
					string barHOuter = m_Bar.BarH.Bar;
					string barHInner = m_Bar.BarH.Bar;
					float barVOuterP = m_Bar.BarV.Pitch;
					float barVInnerP = m_Bar.BarV.Pitch;
					if(m_BarForm == "ﾓﾁｱﾐ内外") {
						barVOuter = Bar.BarVOuter.Bar;
						barVInner = Bar.BarVInner.Bar;
						barHOuter = Bar.BarHOuter.Bar;
						barHInner = Bar.BarHInner.Bar;
						barVOuterP = Bar.BarVOuter.Pitch;
						barVInnerP = Bar.BarVInner.Pitch;
					}
					else if(m_BarForm == "分割") {
						barVOuter = Bar.BarVOuterMiddle.Bar;
						barVInner = Bar.BarVInnerMiddle.Bar;
						barHOuter = Bar.BarHOuterMiddle.Bar;
						barHInner = Bar.BarHInnerMiddle.Bar;
						barVOuterP = Bar.BarVOuterMiddle.Pitch;
						barVInnerP = Bar.BarVInnerMiddle.Pitch;
					}
					float barVOuterW = Rcd.GetBarDiameter(barVOuter, true, false);
					float barVInnerW = Rcd.GetBarDiameter(barVInner, true, false);
					float barHOuterW = Rcd.GetBarDiameter(barHOuter, true, false);
					float barHInnerW = Rcd.GetBarDiameter(barHInner, true, false);
					string barVOuterLen = string.Empty;
					string barVInnerLen = string.Empty;
					float barVOuterLenW = 0.0f;
					float barVInnerLenW = 0.0f;
					bool isVOuter2 = false;
					bool isVInner2 = false;

					if(barVOuter.Length == 6) {
						isVOuter2 = true;
						barVOuterLen = barVOuter.Substring(0, 3);
						barVOuterLenW = Rcd.GetBarDiameter(barVOuterLen, true, false);
					}
					if(barVInner.Length == 6) {
						isVInner2 = true;
						barVInnerLen = barVInner.Substring(0, 3);
						barVInnerLenW = Rcd.GetBarDiameter(barVInnerLen, true, false);
					}

					float skewOuter = 0;
					float skewInner = 0;
					if(isLeftOutside) {
						if(m_BarLayout == "ﾀﾃ筋が外") {
							skewOuter = -this.t / 2 + this.Ko + barVOuterW / 2;
							skewInner = +this.t / 2 - this.Ki - barVInnerW / 2;
						}
						else {
							skewOuter = -this.t / 2 + this.Ko + barHOuterW + barVOuterW / 2;
							skewInner = +this.t / 2 - this.Ki - barHInnerW - barVInnerW / 2;
						}
					}
					else {
						if(m_BarLayout == "ﾀﾃ筋が外") {
							skewOuter = -this.t / 2 + this.Ki + barVInnerW / 2;
							skewInner = +this.t / 2 - this.Ko - barVOuterW / 2;
						}
						else {
							skewOuter = -this.t / 2 + this.Ki + barHInnerW + barVInnerW / 2;
							skewInner = +this.t / 2 - this.Ko - barHOuterW - barVOuterW / 2;
						}
						// With the outer face on the right, an alternating bar on either face also
						// turns on alternation for the opposite row, and neither flag is cleared.
						if(barVOuterLen != string.Empty)
							isVInner2 = true;
						if(barVInnerLen != string.Empty)
							isVOuter2 = true;
					}

					int loopCount = 0;
					float pos = basePoint.X;
					float pos2 = basePoint.X;
					if(m_BarType == "ﾁﾄﾞﾘ") {
						if(isLeftOutside)
							pos2 = pos + barVOuterP / 2;
						else
							pos = pos2 + barVInnerP / 2;
					}
					while(pos < Length && pos2 < Length) {
						if(barVOuterP == 0.0f || barVInnerP == 0.0f)
							break;
						List<SYRALIO.Range> opens2 = opens.FindAll(op => (op.Sx - this.Ko) <= pos && pos <= (op.Ex + this.Ko));
						if(opens2.Count == 0) {
							SYRALIO.Point3D start = new SYRALIO.Point3D(skewOuter, pos, sy, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skewOuter, pos, sy2, false);
							SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
							if(isLeftOutside) {
								ptVerticalBar.Tag = "外";
								ptVerticalBar.Info1 = barVOuter;
								if(isVOuter2 && loopCount % 2 == 1)
									ptVerticalBar.Info1 = barVOuterLen;
							}
							else {
								ptVerticalBar.Tag = "内";
								ptVerticalBar.Info1 = barVInner;
								if(isVOuter2 && loopCount % 2 == 1)
									ptVerticalBar.Info1 = barVInnerLen;
							}
							lst.Add(ptVerticalBar);
						}
						else {
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens2.Count; i++) {
								SYRALIO.Range rrng = opens2[i];
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(skewOuter, rrng.Sy - this.Ko),
										   new PointF(skewOuter, rrng.Ey + this.Ko));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterVertical = new SYRALIO.LineObject(new PointF(skewOuter, sy), new PointF(skewOuter, sy2));
							SYRALIO.Lines ptVerticals = ptCenterVertical.GetSubtracted(pts);
							for(int i = 0; i < ptVerticals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptVerticals[i];
								float Len = ptDiv.GetLength();
								// Double-wall pieces must be at least as long as both pitches to
								// be kept.
								if(Len >= barVOuterP && Len >= barVInnerP) {
									SYRALIO.Point3D start = new SYRALIO.Point3D(skewOuter, pos, ptDiv.Bottom.Y, false);
									SYRALIO.Point3D end = new SYRALIO.Point3D(skewOuter, pos, ptDiv.Top.Y, false);
									SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
									if(isLeftOutside) {
										ptVerticalBar.Tag = "外";
										ptVerticalBar.Info1 = barVOuter;
										if(isVOuter2 && loopCount % 2 == 1)
											ptVerticalBar.Info1 = barVOuterLen;
									}
									else {
										ptVerticalBar.Tag = "内";
										ptVerticalBar.Info1 = barVInner;
										if(isVOuter2 && loopCount % 2 == 1)
											ptVerticalBar.Info1 = barVInnerLen;
									}
									lst.Add(ptVerticalBar);
								}
							}
						}

						List<SYRALIO.Range> opens3 = opens.FindAll(op => (op.Sx - this.Ko) <= pos2 && pos2 <= (op.Ex + this.Ko));
						if(opens3.Count == 0) {
							SYRALIO.Point3D start = new SYRALIO.Point3D(skewInner, pos2, sy, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skewInner, pos2, sy2, false);
							SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
							if(isLeftOutside) {
								ptVerticalBar.Tag = "内";
								ptVerticalBar.Info1 = barVInner;
								if(isVInner2 && loopCount % 2 == 1)
									ptVerticalBar.Info1 = barVInnerLen;
							}
							else {
								ptVerticalBar.Tag = "外";
								ptVerticalBar.Info1 = barVOuter;
								if(isVInner2 && loopCount % 2 == 1)
									ptVerticalBar.Info1 = barVOuterLen;
							}
							lst.Add(ptVerticalBar);
						}
						else {
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens3.Count; i++) {
								SYRALIO.Range rrng = opens3[i];
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(skewInner, rrng.Sy - this.Ko),
										   new PointF(skewInner, rrng.Ey + this.Ko));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterVertical = new SYRALIO.LineObject(new PointF(skewInner, sy), new PointF(skewInner, sy2));
							SYRALIO.Lines ptVerticals = ptCenterVertical.GetSubtracted(pts);
							for(int i = 0; i < ptVerticals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptVerticals[i];
								float Len = ptDiv.GetLength();
								if(Len >= barVOuterP && Len >= barVInnerP) {
									SYRALIO.Point3D start = new SYRALIO.Point3D(skewInner, pos2, ptDiv.Bottom.Y, false);
									SYRALIO.Point3D end = new SYRALIO.Point3D(skewInner, pos2, ptDiv.Top.Y, false);
									SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
									if(isLeftOutside) {
										ptVerticalBar.Tag = "内";
										ptVerticalBar.Info1 = barVInner;
										if(isVInner2 && loopCount % 2 == 1)
											ptVerticalBar.Info1 = barVInnerLen;
									}
									else {
										ptVerticalBar.Tag = "外";
										ptVerticalBar.Info1 = barVOuter;
										if(isVInner2 && loopCount % 2 == 1)
											ptVerticalBar.Info1 = barVOuterLen;
									}
									lst.Add(ptVerticalBar);
								}
							}
						}
						// The row that shows outer bars advances by the outer pitch, whichever
						// side it lies on.
						if(isLeftOutside) {
							pos += barVOuterP;
							pos2 += barVInnerP;
						}
						else {
							pos += barVInnerP;
							pos2 += barVOuterP;
						}
						loopCount++;
					}
				}
				return lst;
			}
			catch(Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// 横筋の3次元オブジェクトを取得する
		/// </summary>
		/// <param name="wall"></param>
		/// <param name="basePoint"></param>
		/// <param name="isLeftOutside"></param>
		/// <returns></returns>
		public List<SYRALIO.Line3D[]> GetHorizontalBar3D(SYRALIO.LineObject wall, PointF basePoint, bool isLeftOutside)
		{
			// Builds 3D horizontal bars the same way as GetVerticalBar3D but with the axes
			// exchanged: each bar runs along the wall at a fixed height, and rows step up from
			// basePoint.Y.
			try {
				List<SYRALIO.Line3D[]> lst = new List<SYRALIO.Line3D[]>();
				float Length = wall.GetLength();
				float minZ = 0;
				float maxZ = 0;
				if(wall.Info.ContainsKey("Z0")) {
					minZ = Convert.ToSingle(wall.Info["Z0"]);
					maxZ = Convert.ToSingle(wall.Info["Z3"]);
				}
				float Height = maxZ - minZ;
				float sx = 0;
				float ex = Length;
				float sx2 = 0.0f;
				float ex2 = Length;

				//開口部
				List<SYRALIO.Range> opens = new List<SYRALIO.Range>();
				for(int ii = 0; ii < wall.Opens.Count; ii++) {
					SYRALIO.OpenObject Open = wall.Opens[ii];
					string[] ary = Open.Tag.Split(new char[]{'|'});
					string[] obj = ary[1].Split(new char[]{','});
					float posX = Convert.ToSingle(obj[0]);
					float sizeX = Convert.ToSingle(obj[1]);
					float posY = Convert.ToSingle(obj[2]);
					float sizeY = Convert.ToSingle(obj[3]);
					PointF p1 = new PointF(posX, posY);
					PointF p2 = new PointF(posX + sizeX, posY + sizeY);
					SYRALIO.Range rng = new SYRALIO.Range(p1, p2);
					opens.Add(rng);
				}

				Fix fixLeftBarOuter = null;
				Fix fixRightBarOuter = null;
				Fix fixLeftBarInner = null;
				Fix fixRightBarInner = null;
				if(wall.Info.ContainsKey("FixLeftOut")) {
					fixLeftBarOuter = new Fix();
					fixLeftBarOuter.SetData("壁", "左端", "外側", wall.Info["FixLeftOut"].ToString());
				}
				if(wall.Info.ContainsKey("FixRightOut")) {
					fixRightBarOuter = new Fix();
					fixRightBarOuter.SetData("壁", "右端", "外側", wall.Info["FixRightOut"].ToString());
				}
				if(m_BarType != "ｼﾝｸﾞﾙ") {
					if(wall.Info.ContainsKey("FixLeftIn")) {
						fixLeftBarInner = new Fix();
						fixLeftBarInner.SetData("壁", "左端", "内側", wall.Info["FixLeftIn"].ToString());
					}
					if(wall.Info.ContainsKey("FixRightIn")) {
						fixRightBarInner = new Fix();
						fixRightBarInner.SetData("壁", "右端", "内側", wall.Info["FixRightIn"].ToString());
					}
				}
				// Ends follow the same rule as the plan-view horizontal bars: beyond the wall end
				// by A or B when anchorage is given, set back by the cover when it is not.
				if(fixLeftBarOuter != null) {
					if(fixLeftBarOuter.Type == "直線")
						sx -= fixLeftBarOuter.A;
					else if(fixLeftBarOuter.Type == "内曲げ")
						sx -= fixLeftBarOuter.B;
				}
				else {
					sx += this.m_Ko;
				}
				if(fixLeftBarInner != null) {
					if(fixLeftBarInner.Type == "直線")
						sx2 -= fixLeftBarInner.A;
					else if(fixLeftBarInner.Type == "内曲げ")
						sx2 -= fixLeftBarInner.B;
				}
				else {
					sx2 += this.m_Ko;
				}
				if(fixRightBarOuter != null) {
					if(fixRightBarOuter.Type == "直線")
						ex += fixRightBarOuter.A;
					else if(fixRightBarOuter.Type == "内曲げ")
						ex += fixRightBarOuter.B;
				}
				else {
					ex -= this.Ko;
				}
				if(fixRightBarInner != null) {
					if(fixRightBarInner.Type == "直線")
						ex2 += fixRightBarInner.A;
					else if(fixRightBarInner.Type == "内曲げ")
						ex2 += fixRightBarInner.B;
				}

				if(m_BarType == "ｼﾝｸﾞﾙ") {
					//シングル配筋の場合
					string barH = m_Bar.BarH.Bar;
					string barHS = m_Bar.BarH.Strength;
					float barHP = m_Bar.BarH.Pitch;
					float barHW = Rcd.GetBarDiameter(barH, true, false);
					Color barHColor = Rcd.GetBarColor(barH, false);
					string barHLen = string.Empty;
					float barHLenW = 0;
					Color barHLenColor = barHColor;
					bool lenFlag = false;
					if(barH.Length == 6) {
						lenFlag = true;
						barHLen = barH.Substring(0, 3);
						barHLenW = Rcd.GetBarDiameter(barHLen, true, false);
						barHLenColor = Rcd.GetBarColor(barHLen, false);
					}

					// Shifts the single row by half the horizontal diameter, in the opposite
					// direction from the vertical bar.
					float skew = 0;
					if(isLeftOutside) {
						if(m_BarLayout == "ﾀﾃ筋が外")
							skew = +barHW / 2;
						else
							skew = -barHW / 2;
					}
					else {
						if(m_BarLayout == "ﾀﾃ筋が外")
							skew = -barHW / 2;
						else
							skew = +barHW / 2;
					}
					int loopCount = 0;
					for(float pos = basePoint.Y; pos < Height;) {
						if(barHP == 0.0f)
							break;
						List<SYRALIO.Line3D> lines = new List<SYRALIO.Line3D>();
						// A row is affected by openings whose height range, widened by the cover,
						// contains it.
						List<SYRALIO.Range> opens2 = opens.FindAll(op => (op.Sy - this.Ko) <= pos && pos <= (op.Ey + this.Ko));

						SYRALIO.Line3D ptExtentionLeft = null;
						if(fixLeftBarOuter != null) {
							if(fixLeftBarOuter.Type == "内曲げ") {
								SYRALIO.Point3D exPoint0 = SYRALIO.Point3D.Null;
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skew, sx, pos, false);
								if(isLeftOutside) {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint0 = new SYRALIO.Point3D(skew + fixLeftBarOuter.C, sx, pos, false);
									else
										exPoint0 = new SYRALIO.Point3D(skew - fixLeftBarOuter.C, sx, pos, false);
								}
								else {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint0 = new SYRALIO.Point3D(skew - fixLeftBarOuter.C, sx, pos, false);
									else
										exPoint0 = new SYRALIO.Point3D(skew + fixLeftBarOuter.C, sx, pos, false);
								}
								ptExtentionLeft = new SYRALIO.Line3D(exPoint0, exPoint1);
							}
							else if(fixLeftBarOuter.Type == "内折り") {
								SYRALIO.Point3D exPoint0 = SYRALIO.Point3D.Null;
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skew, sx, pos, false);
								if(isLeftOutside) {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint0 = new SYRALIO.Point3D(skew + fixLeftBarOuter.C, sx - fixLeftBarOuter.B, pos, false);
									else
										exPoint0 = new SYRALIO.Point3D(skew - fixLeftBarOuter.C, sx - fixLeftBarOuter.B, pos, false);
								}
								else {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint0 = new SYRALIO.Point3D(skew - fixLeftBarOuter.C, sx - fixLeftBarOuter.B, pos, false);
									else
										exPoint0 = new SYRALIO.Point3D(skew + fixLeftBarOuter.C, sx - fixLeftBarOuter.B, pos, false);
								}
								ptExtentionLeft = new SYRALIO.Line3D(exPoint0, exPoint1);
							}
							if(ptExtentionLeft != null) {
								if(isLeftOutside)
									ptExtentionLeft.Tag = "外";
								else
									ptExtentionLeft.Tag = "内";
								ptExtentionLeft.Info1 = barH;
								ptExtentionLeft.Info2 = barHS;
								ptExtentionLeft.Color = barHColor;
								if(lenFlag) {
									if(loopCount % 2 == 1) {
										ptExtentionLeft.Info1 = barHLen;
										ptExtentionLeft.Color = barHLenColor;
									}
								}
							}
						}

						if(opens2.Count == 0) {
							SYRALIO.Point3D start = new SYRALIO.Point3D(skew, sx, pos, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skew, ex, pos, false);
							SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
							if(isLeftOutside)
								ptVerticalBar.Tag = "外";
							else
								ptVerticalBar.Tag = "内";
							ptVerticalBar.Info1 = barH;
							ptVerticalBar.Info2 = barHS;
							ptVerticalBar.Color = barHColor;
							if(lenFlag) {
								if(loopCount % 2 == 1) {
									ptVerticalBar.Info1 = barHLen;
									ptVerticalBar.Color = barHLenColor;
								}
							}
							if(ptExtentionLeft != null)
								lines.Add(ptExtentionLeft);

							lines.Add(ptVerticalBar);
						}
						else {
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens2.Count; i++) {
								SYRALIO.Range rrng = opens2[i];
								// Blocked ranges are along-wall ranges stored in the Y of a
								// LineObject, so the Bottom.Y and Top.Y of the remaining pieces
								// are along-wall coordinates.
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(skew, rrng.Sx - this.Ko),
										   new PointF(skew, rrng.Ex + this.Ko));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterHorizontal = new SYRALIO.LineObject(new PointF(skew, sx), new PointF(skew, ex));
							SYRALIO.Lines ptHorizontals = ptCenterHorizontal.GetSubtracted(pts);
							for(int i = 0; i < ptHorizontals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptHorizontals[i];
								//分割要素のうち、壁と重なっている部分を求める
								SYRALIO.LineObject ptBase = new SYRALIO.LineObject(new PointF(skew, 0), new PointF(skew, Length));
								SYRALIO.LineObject ptRet = ptDiv.GetDuplicated(ptBase);
								if(ptRet != null) {
									float Len = ptRet.GetLength();
									if(Len >= barHP) {
										SYRALIO.Point3D start = new SYRALIO.Point3D(skew, ptDiv.Bottom.Y, pos, false);
										SYRALIO.Point3D end = new SYRALIO.Point3D(skew, ptDiv.Top.Y, pos, false);
										SYRALIO.Line3D ptVerticalBar = new SYRALIO.Line3D(start, end);
										if(isLeftOutside)
											ptVerticalBar.Tag = "外";
										else
											ptVerticalBar.Tag = "内";
										ptVerticalBar.Info1 = barH;
										ptVerticalBar.Info2 = barHS;
										ptVerticalBar.Color = barHColor;
										if(lenFlag) {
											if(loopCount % 2 == 1) {
												ptVerticalBar.Info1 = barHLen;
												ptVerticalBar.Color = barHLenColor;
											}
										}
										if(i == 0 && ptExtentionLeft != null)
											lines.Add(ptExtentionLeft);
										lines.Add(ptVerticalBar);

										//分割されたブロックの境界で配置データを区切る
										if(i < ptHorizontals.Count - 1) {
											lst.Add(lines.ToArray());
											lines.Clear();
										}
									}
								}
							}
						}
						SYRALIO.Line3D ptExtentionRight = null;
						if(fixRightBarOuter != null) {
							if(fixRightBarOuter.Type == "内曲げ") {
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skew, ex, pos, false);
								SYRALIO.Point3D exPoint2 = SYRALIO.Point3D.Null;
								if(isLeftOutside) {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint2 = new SYRALIO.Point3D(skew + fixRightBarOuter.C, ex, pos, false);
									else
										exPoint2 = new SYRALIO.Point3D(skew - fixRightBarOuter.C, ex, pos, false);
								}
								else {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint2 = new SYRALIO.Point3D(skew - fixRightBarOuter.C, ex, pos, false);
									else
										exPoint2 = new SYRALIO.Point3D(skew + fixRightBarOuter.C, ex, pos, false);
								}
								ptExtentionRight = new SYRALIO.Line3D(exPoint1, exPoint2);
							}
							else if(fixRightBarOuter.Type == "内折り") {
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skew, ex, pos, false);
								SYRALIO.Point3D exPoint2 = SYRALIO.Point3D.Null;
								if(isLeftOutside) {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint2 = new SYRALIO.Point3D(skew + fixRightBarOuter.C, ex + fixRightBarOuter.B, pos, false);
									else
										exPoint2 = new SYRALIO.Point3D(skew - fixRightBarOuter.C, ex + fixRightBarOuter.B, pos, false);
								}
								else {
									if(m_BarLayout == "ﾀﾃ筋が外")
										exPoint2 = new SYRALIO.Point3D(skew - fixRightBarOuter.C, ex + fixRightBarOuter.B, pos, false);
									else
										exPoint2 = new SYRALIO.Point3D(skew + fixRightBarOuter.C, ex + fixRightBarOuter.B, pos, false);
								}
								ptExtentionRight = new SYRALIO.Line3D(exPoint1, exPoint2);
							}
							if(ptExtentionRight != null) {
								if(isLeftOutside)
									ptExtentionRight.Tag = "外";
								else
									ptExtentionRight.Tag = "内";
								ptExtentionRight.Info1 = barH;
								ptExtentionRight.Info2 = barHS;
								ptExtentionRight.Color = barHColor;
								if(lenFlag) {
									if(loopCount % 2 == 1) {
										ptExtentionRight.Info1 = barHLen;
										ptExtentionRight.Color = barHLenColor;
									}
								}
								if(lines.Count > 0)
									lines.Add(ptExtentionRight);
							}
						}
						if(lines.Count > 0)
							lst.Add(lines.ToArray());

						pos += barHP;
						loopCount++;
					}
				}
				else {
					string barVOuter = m_Bar.BarV.Bar;
					string barVInner = m_Bar.BarV.Bar;
					string barHOuter = m_Bar.BarH.Bar;
					string barHInner = m_Bar.BarH.Bar;
					string barHOuterS = m_Bar.BarH.Strength;
					string barHInnerS = barHOuterS;
					float barHOuterP = m_Bar.BarH.Pitch;
					float barHInnerP = m_Bar.BarH.Pitch;
					if(m_BarForm == "ﾓﾁｱﾐ内外") {
						barVOuter = Bar.BarVOuter.Bar;
						barVInner = Bar.BarVInner.Bar;
						barHOuter = Bar.BarHOuter.Bar;
						barHInner = Bar.BarHInner.Bar;
						barHOuterS = Bar.BarHOuter.Strength;
						barHInnerS = Bar.BarHInner.Strength;
						barHOuterP = Bar.BarHOuter.Pitch;
						barHInnerP = Bar.BarHInner.Pitch;
					}
					else if(m_BarForm == "分割") {
						barVOuter = Bar.BarVOuterMiddle.Bar;
						barVInner = Bar.BarVInnerMiddle.Bar;
						barHOuter = Bar.BarHOuterMiddle.Bar;
						barHInner = Bar.BarHInnerMiddle.Bar;
						barHOuterS = Bar.BarHOuterMiddle.Strength;
						barHInnerS = Bar.BarHInnerMiddle.Strength;
						barHOuterP = Bar.BarHOuterMiddle.Pitch;
						barHInnerP = Bar.BarHInnerMiddle.Pitch;
					}
					float barVOuterW = Rcd.GetBarDiameter(barVOuter, true, false);
					float barVInnerW = Rcd.GetBarDiameter(barVInner, true, false);
					float barHOuterW = Rcd.GetBarDiameter(barHOuter, true, false);
					float barHInnerW = Rcd.GetBarDiameter(barHInner, true, false);
					string barHOuterLen = string.Empty;
					string barHInnerLen = string.Empty;
					float barHOuterLenW = 0.0f;
					float barHInnerLenW = 0.0f;
					bool isHOuter2 = false;
					bool isHInner2 = false;

					if(barHOuter.Length == 6) {
						isHOuter2 = true;
						barHOuterLen = barHOuter.Substring(0, 3);
						barHOuterLenW = Rcd.GetBarDiameter(barHOuterLen, true, false);
					}
					if(barHInner.Length == 6) {
						isHInner2 = true;
						barHInnerLen = barHInner.Substring(0, 3);
						barHInnerLenW = Rcd.GetBarDiameter(barHInnerLen, true, false);
					}

					// Fields 0 and 1 of "Edge" give the two edge-reinforcement sets for horizontal
					// bars.
					string[] aryEdUp = null;
					string[] aryEdDown = null;
					if(wall.Info.ContainsKey("Edge")) {
						string[] str1 = wall.Info["Edge"].ToString().Split(new char[]{'|'});
						aryEdUp = str1[0].Split(new char[]{','});
						aryEdDown = str1[1].Split(new char[]{','});
					}

					float skewOuter = 0;
					float skewInner = 0;
					float len = 0;
					float len2 = 0;
					float lenInner = 0;
					float len2Inner = 0;
					string barH = string.Empty;
					string barH2 = string.Empty;
					string barHLen = string.Empty;
					string barH2Len = string.Empty;
					string barHS = string.Empty;
					string barH2S = string.Empty;
					float barHP = 0.0f;
					float barH2P = 0.0f;
					Color barHColor = Color.Black;
					Color barH2Color = Color.Black;
					Color barHLenColor = Color.Black;
					Color barH2LenColor = Color.Black;
					Fix fixStartOuter = null;
					Fix fixEndOuter = null;
					Fix fixStartInner = null;
					Fix fixEndInner = null;

					// Applies the same face swap as the vertical 3D case, using the horizontal-bar
					// offsets, where "ﾀﾃ筋が外" adds the vertical diameter.
					if(isLeftOutside) {
						if(m_BarLayout == "ﾀﾃ筋が外") {
							skewOuter = -this.t / 2 + this.Ko + barVOuterW + barHOuterW / 2;
							skewInner = +this.t / 2 - this.Ki - barVInnerW - barHInnerW / 2;
						}
						else {
							skewOuter = -this.t / 2 + this.Ko + barHOuterW / 2;
							skewInner = +this.t / 2 - this.Ki - barHInnerW / 2;
						}
						len = sx;
						len2 = ex;
						lenInner = sx2;
						len2Inner = ex2;
						barH = barHOuter;
						barH2 = barHInner;
						barHS = barHOuterS;
						barH2S = barHInnerS;
						barHP = barHOuterP;
						barH2P = barHInnerP;
						barHColor = Rcd.GetBarColor(barHOuter, false);
						barH2Color = Rcd.GetBarColor(barHInner, false);
						if(barHOuter.Length == 6) {
							isHOuter2 = true;
							barHLen = barHOuterLen;
							barHLenColor = Rcd.GetBarColor(barHOuterLen, false);
						}
						if(barHInner.Length == 6) {
							isHInner2 = true;
							barH2Len = barHInnerLen;
							barH2LenColor = Rcd.GetBarColor(barHInnerLen, false);
						}
						fixStartOuter = fixLeftBarOuter;
						fixEndOuter = fixRightBarOuter;
						fixStartInner = fixLeftBarInner;
						fixEndInner = fixRightBarInner;
					}
					else {
						if(m_BarLayout == "ﾀﾃ筋が外") {
							skewOuter = -this.t / 2 + this.Ki + barVInnerW + barHInnerW / 2;
							skewInner = +this.t / 2 - this.Ko - barVOuterW - barHOuterW / 2;
						}
						else {
							skewOuter = -this.t / 2 + this.Ki + barHInnerW / 2;
							skewInner = +this.t / 2 - this.Ko - barHOuterW / 2;
						}
						len = sx2;
						len2 = ex2;
						lenInner = sx;
						len2Inner = ex;
						barH = barHInner;
						barH2 = barHOuter;
						barHS = barHInnerS;
						barH2S = barHOuterS;
						barHP = barHInnerP;
						barH2P = barHOuterP;
						barHColor = Rcd.GetBarColor(barHInner, false);
						barH2Color = Rcd.GetBarColor(barHOuter, false);
						if(barHOuter.Length == 6) {
							isHInner2 = true;
							barH2Len = barHOuterLen;
							barH2LenColor = Rcd.GetBarColor(barHOuterLen, false);
						}
						if(barHInner.Length == 6) {
							isHOuter2 = true;
							barHLen = barHInnerLen;
							barHLenColor = Rcd.GetBarColor(barHInnerLen, false);
						}
						fixStartOuter = fixLeftBarInner;
						fixEndOuter = fixRightBarInner;
						fixStartInner = fixLeftBarOuter;
						fixEndInner = fixRightBarOuter;
					}

					int loopCount = 0;
					float pos = basePoint.Y;
					float pos2 = basePoint.Y;
					// Staggering shifts one row up by half a pitch, chosen by the same rule as the
					// vertical bars.
					if(m_BarType == "ﾁﾄﾞﾘ") {
						if(isLeftOutside)
							pos2 = pos + barHOuterP / 2;
						else
							pos = pos2 + barHInnerP / 2;
					}

					// The loop runs only while both rows are below the wall height, and a zero
					// pitch on either row stops it.
					while(pos < Height && pos2 < Height) {
						if(barHP == 0.0f || barH2P == 0.0f)
							break;

						//手前側の横筋
						List<SYRALIO.Line3D> lines = new List<SYRALIO.Line3D>();
						List<SYRALIO.Range> opens2 = opens.FindAll(op => (op.Sy - this.Ko) <= pos && pos <= (op.Ey + this.Ko));

						SYRALIO.Line3D ptExtentionLeft = null;
						if(fixStartOuter != null) {
							if(fixStartOuter.Type == "内曲げ") {
								SYRALIO.Point3D exPoint0 = new SYRALIO.Point3D(skewOuter + fixStartOuter.C, len, pos, false);
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewOuter, len, pos, false);
								ptExtentionLeft = new SYRALIO.Line3D(exPoint0, exPoint1);
							}
							else if(fixStartOuter.Type == "内折り") {
								SYRALIO.Point3D exPoint0 = new SYRALIO.Point3D(skewOuter + fixStartOuter.C, len - fixStartOuter.B, pos, false);
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewOuter, len, pos, false);
								ptExtentionLeft = new SYRALIO.Line3D(exPoint0, exPoint1);
							}
							if(ptExtentionLeft != null) {
								if(isLeftOutside)
									ptExtentionLeft.Tag = "外";
								else
									ptExtentionLeft.Tag = "内";
								ptExtentionLeft.Info1 = barH;
								ptExtentionLeft.Info2 = barHS;
								ptExtentionLeft.Color = barHColor;
								if(isHOuter2) {
									if(loopCount % 2 == 1) {
										ptExtentionLeft.Info1 = barHLen;
										ptExtentionLeft.Color = barHLenColor;
									}
								}
							}
						}

						if(opens2.Count == 0) {
							SYRALIO.Point3D start = new SYRALIO.Point3D(skewOuter, len, pos, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skewOuter, len2, pos, false);
							SYRALIO.Line3D ptHorizontalBar = new SYRALIO.Line3D(start, end);
							if(isLeftOutside)
								ptHorizontalBar.Tag = "外";
							else
								ptHorizontalBar.Tag = "内";
							ptHorizontalBar.Info1 = barH;
							ptHorizontalBar.Info2 = barHS;
							ptHorizontalBar.Color = barHColor;
							if(isHOuter2) {
								if(loopCount % 2 == 1) {
									ptHorizontalBar.Info1 = barHLen;
									ptHorizontalBar.Color = barHLenColor;
								}
							}
							if(ptExtentionLeft != null)
								lines.Add(ptExtentionLeft);
							lines.Add(ptHorizontalBar);
						}
						else {
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens2.Count; i++) {
								SYRALIO.Range rrng = opens2[i];
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(skewOuter, rrng.Sx - this.Ko),
										   new PointF(skewOuter, rrng.Ex + this.Ko));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterHorizontal = new SYRALIO.LineObject(new PointF(skewOuter, len), new PointF(skewOuter, len2));
							SYRALIO.Lines ptHorizontals = ptCenterHorizontal.GetSubtracted(pts);
							for(int i = 0; i < ptHorizontals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptHorizontals[i];
								//分割要素のうち、壁と重なっている部分を求める
								SYRALIO.LineObject ptBase = new SYRALIO.LineObject(new PointF(skewOuter, 0), new PointF(skewOuter, Length));
								SYRALIO.LineObject ptRet = ptDiv.GetDuplicated(ptBase);
								if(ptRet != null) {
									float Len = ptRet.GetLength();
									if(Len >= barHP) {
										SYRALIO.Point3D start = new SYRALIO.Point3D(skewOuter, ptDiv.Bottom.Y, pos, false);
										SYRALIO.Point3D end = new SYRALIO.Point3D(skewOuter, ptDiv.Top.Y, pos, false);
										SYRALIO.Line3D ptHorizontalBar = new SYRALIO.Line3D(start, end);
										if(isLeftOutside)
											ptHorizontalBar.Tag = "外";
										else
											ptHorizontalBar.Tag = "内";
										ptHorizontalBar.Info1 = barH;
										ptHorizontalBar.Info2 = barHS;
										ptHorizontalBar.Color = barHColor;
										if(isHOuter2) {
											if(loopCount % 2 == 1) {
												ptHorizontalBar.Info1 = barHLen;
												ptHorizontalBar.Color = barHLenColor;
											}
										}
										if(i == 0 && ptExtentionLeft != null)
											lines.Add(ptExtentionLeft);
										lines.Add(ptHorizontalBar);

										//分割されたブロックの境界で配置データを区切る
										if(i < ptHorizontals.Count - 1) {
											lst.Add(lines.ToArray());
											lines.Clear();
										}

										//開口右側の端部補強筋を作図する
										if(aryEdUp != null && aryEdUp[0] != string.Empty) {
											// The first set goes on odd-indexed pieces at the
											// piece's start, the second on even-indexed pieces at
											// its end. Each is a U whose legs run L along the
											// wall, raised by half the horizontal diameter plus
											// half its own.
											if(i % 2 == 1) {
												string bar = aryEdUp[0];
												if(bar == "壁筋合せ")
													bar = barH;
												string strS = aryEdUp[1];
												if(strS == "壁筋合せ")
													strS = barHS;
												float L = Convert.ToSingle(aryEdUp[2]);
												float pitch = barHP;
												if(aryEdUp[3] == "1本おき")
													pitch = 2 * barHP;
												else if(aryEdUp[3] == "2本おき")
													pitch = 3 * barHP;
												Color clr = Rcd.GetBarColor(bar, false);
												int cnt = (int)(pitch / barHP);
												if(cnt == 0)
													cnt = 1;
												if(loopCount % cnt == 0) {
													List<SYRALIO.Line3D> sub = new List<SYRALIO.Line3D>();
													float wHorz = Rcd.GetBarDiameter(barH, true, false);
													float wUp = Rcd.GetBarDiameter(bar, true, false);
													SYRALIO.Point3D st1 = new SYRALIO.Point3D(skewOuter, ptDiv.Bottom.Y + wUp / 2 + L, pos + wHorz / 2 + wUp / 2, false);
													SYRALIO.Point3D ed1 = new SYRALIO.Point3D(skewOuter, ptDiv.Bottom.Y + wUp / 2, pos + wHorz / 2 + wUp / 2, false);
													SYRALIO.Line3D ln1 = new SYRALIO.Line3D(st1, ed1);
													ln1.Color = clr;
													ln1.Tag = "端部補強筋";
													ln1.Info1 = bar;
													ln1.Info2 = strS;
													sub.Add(ln1);
													st1 = new SYRALIO.Point3D(skewOuter, ptDiv.Bottom.Y + wUp / 2, pos + wHorz / 2 + wUp / 2, false);
													ed1 = new SYRALIO.Point3D(skewInner, ptDiv.Bottom.Y + wUp / 2, pos + wHorz / 2 + wUp / 2, false);
													ln1 = new SYRALIO.Line3D(st1, ed1);
													ln1.Color = clr;
													ln1.Tag = "端部補強筋";
													ln1.Info1 = bar;
													ln1.Info2 = strS;
													sub.Add(ln1);
													st1 = new SYRALIO.Point3D(skewInner, ptDiv.Bottom.Y + wUp / 2, pos + wHorz / 2 + wUp / 2, false);
													ed1 = new SYRALIO.Point3D(skewInner, ptDiv.Bottom.Y + wUp / 2 + L, pos + wHorz / 2 + wUp / 2, false);
													ln1 = new SYRALIO.Line3D(st1, ed1);
													ln1.Color = clr;
													ln1.Tag = "端部補強筋";
													ln1.Info1 = bar;
													ln1.Info2 = strS;
													sub.Add(ln1);
													lst.Add(sub.ToArray());
												}
											}
										}

										//開口左側の端部補強筋を作図する
										if(aryEdDown != null && aryEdDown[0] != string.Empty) {
											if(i % 2 == 0) {
												string bar = aryEdDown[0];
												if(bar == "壁筋合せ")
													bar = barH;
												string strS = aryEdDown[1];
												if(strS == "壁筋合せ")
													strS = barHS;
												float L = Convert.ToSingle(aryEdDown[2]);
												float pitch = barHP;
												if(aryEdDown[3] == "1本おき")
													pitch = 2 * barHP;
												else if(aryEdDown[3] == "2本おき")
													pitch = 3 * barHP;
												Color clr = Rcd.GetBarColor(bar, false);
												int cnt = (int)(pitch / barHP);
												if(cnt == 0)
													cnt = 1;
												if(loopCount % cnt == 0) {
													List<SYRALIO.Line3D> sub = new List<SYRALIO.Line3D>();
													float wHorz = Rcd.GetBarDiameter(barH, true, false);
													float wUp = Rcd.GetBarDiameter(bar, true, false);
													SYRALIO.Point3D st1 = new SYRALIO.Point3D(skewOuter, ptDiv.Top.Y - wUp / 2 - L, pos + wHorz / 2 + wUp / 2, false);
													SYRALIO.Point3D ed1 = new SYRALIO.Point3D(skewOuter, ptDiv.Top.Y - wUp / 2, pos + wHorz / 2 + wUp / 2, false);
													SYRALIO.Line3D ln1 = new SYRALIO.Line3D(st1, ed1);
													ln1.Color = clr;
													ln1.Tag = "端部補強筋";
													ln1.Info1 = bar;
													ln1.Info2 = strS;
													sub.Add(ln1);
													st1 = new SYRALIO.Point3D(skewOuter, ptDiv.Top.Y - wUp / 2, pos + wHorz / 2 + wUp / 2, false);
													ed1 = new SYRALIO.Point3D(skewInner, ptDiv.Top.Y - wUp / 2, pos + wHorz / 2 + wUp / 2, false);
													ln1 = new SYRALIO.Line3D(st1, ed1);
													ln1.Color = clr;
													ln1.Tag = "端部補強筋";
													ln1.Info1 = bar;
													ln1.Info2 = strS;
													sub.Add(ln1);
													st1 = new SYRALIO.Point3D(skewInner, ptDiv.Top.Y - wUp / 2, pos + wHorz / 2 + wUp / 2, false);
													ed1 = new SYRALIO.Point3D(skewInner, ptDiv.Top.Y - wUp / 2 - L, pos + wHorz / 2 + wUp / 2, false);
													ln1 = new SYRALIO.Line3D(st1, ed1);
													ln1.Color = clr;
													ln1.Tag = "端部補強筋";
													ln1.Info1 = bar;
													ln1.Info2 = strS;
													sub.Add(ln1);
													lst.Add(sub.ToArray());
												}
											}
										}
									}
								}
							}
						}
						SYRALIO.Line3D ptExtentionRight = null;
						if(fixEndOuter != null) {
							if(fixEndOuter.Type == "内曲げ") {
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewOuter, len2, pos, false);
								SYRALIO.Point3D exPoint2 = new SYRALIO.Point3D(skewOuter + fixEndOuter.C, len2, pos, false);
								ptExtentionRight = new SYRALIO.Line3D(exPoint1, exPoint2);
							}
							else if(fixEndOuter.Type == "内折り") {
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewOuter, len2, pos, false);
								SYRALIO.Point3D exPoint2 = new SYRALIO.Point3D(skewOuter + fixEndOuter.C, len2 + fixEndOuter.B, pos, false);
								ptExtentionRight = new SYRALIO.Line3D(exPoint1, exPoint2);
							}
							if(ptExtentionRight != null) {
								if(isLeftOutside)
									ptExtentionRight.Tag = "外";
								else
									ptExtentionRight.Tag = "内";
								ptExtentionRight.Info1 = barH;
								ptExtentionRight.Info2 = barHS;
								ptExtentionRight.Color = barHColor;
								if(isHOuter2) {
									if(loopCount % 2 == 1) {
										ptExtentionRight.Info1 = barHLen;
										ptExtentionRight.Color = barHLenColor;
									}
								}
								if(lines.Count > 0)
									lines.Add(ptExtentionRight);
							}
						}
						// The near-row arrays are complete; the far row follows at pos2 with its
						// own anchorage, pitch and bars.
						if(lines.Count > 0)
							lst.Add(lines.ToArray());

						//奥側の横筋
						List<SYRALIO.Line3D> lines2 = new List<SYRALIO.Line3D>();
						List<SYRALIO.Range> opens3 = opens.FindAll(op => (op.Sy - this.Ko) <= pos2 && pos2 <= (op.Ey + this.Ko));

						SYRALIO.Line3D ptExtentionLeft2 = null;
						if(fixStartInner != null) {
							if(fixStartInner.Type == "内曲げ") {
								SYRALIO.Point3D exPoint0 = new SYRALIO.Point3D(skewInner - fixStartInner.C, lenInner, pos2, false);
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewInner, lenInner, pos2, false);
								ptExtentionLeft2 = new SYRALIO.Line3D(exPoint0, exPoint1);
							}
							else if(fixStartInner.Type == "内折り") {
								SYRALIO.Point3D exPoint0 = new SYRALIO.Point3D(skewInner - fixStartInner.C, lenInner - fixStartInner.B, pos2, false);
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewInner, lenInner, pos2, false);
								ptExtentionLeft2 = new SYRALIO.Line3D(exPoint0, exPoint1);
							}
							if(ptExtentionLeft2 != null) {
								if(isLeftOutside)
									ptExtentionLeft2.Tag = "内";
								else
									ptExtentionLeft2.Tag = "外";
								ptExtentionLeft2.Info1 = barH2;
								ptExtentionLeft2.Info2 = barH2S;
								ptExtentionLeft2.Color = barH2Color;
								if(isHInner2) {
									if(loopCount % 2 == 1) {
										ptExtentionLeft2.Info1 = barH2Len;
										ptExtentionLeft2.Color = barH2LenColor;
									}
								}
							}
						}
						if(opens3.Count == 0) {
							SYRALIO.Point3D start = new SYRALIO.Point3D(skewInner, lenInner, pos2, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skewInner, len2Inner, pos2, false);
							SYRALIO.Line3D ptHorizontalBar = new SYRALIO.Line3D(start, end);
							if(isLeftOutside)
								ptHorizontalBar.Tag = "内";
							else
								ptHorizontalBar.Tag = "外";
							ptHorizontalBar.Info1 = barH2;
							ptHorizontalBar.Info2 = barH2S;
							ptHorizontalBar.Color = barH2Color;
							if(isHInner2) {
								if(loopCount % 2 == 1) {
									ptHorizontalBar.Info1 = barH2Len;
									ptHorizontalBar.Color = barH2LenColor;
								}
							}
							if(ptExtentionLeft2 != null)
								lines2.Add(ptExtentionLeft2);
							lines2.Add(ptHorizontalBar);
						}
						else {
							SYRALIO.Lines pts = new SYRALIO.Lines();
							for(int i = 0; i < opens3.Count; i++) {
								SYRALIO.Range rrng = opens3[i];
								SYRALIO.LineObject pt = new SYRALIO.LineObject(new PointF(skewInner, rrng.Sx - this.Ko),
										   new PointF(skewInner, rrng.Ex + this.Ko));
								pts.Add(pt);
							}
							//開口を避けた配置（分割要素）を求める
							SYRALIO.LineObject ptCenterHorizontal = new SYRALIO.LineObject(new PointF(skewInner, lenInner), new PointF(skewInner, len2Inner));
							SYRALIO.Lines ptHorizontals = ptCenterHorizontal.GetSubtracted(pts);
							for(int i = 0; i < ptHorizontals.Count; i++) {
								SYRALIO.LineObject ptDiv = ptHorizontals[i];
								//分割要素のうち、壁と重なっている部分を求める
								SYRALIO.LineObject ptBase = new SYRALIO.LineObject(new PointF(skewInner, 0), new PointF(skewInner, Length));
								SYRALIO.LineObject ptRet = ptDiv.GetDuplicated(ptBase);
								if(ptRet != null) {
									float Len = ptRet.GetLength();
									if(Len >= barH2P) {
										SYRALIO.Point3D start = new SYRALIO.Point3D(skewInner, ptDiv.Bottom.Y, pos2, false);
										SYRALIO.Point3D end = new SYRALIO.Point3D(skewInner, ptDiv.Top.Y, pos2, false);
										SYRALIO.Line3D ptHorizontalBar = new SYRALIO.Line3D(start, end);
										if(isLeftOutside)
											ptHorizontalBar.Tag = "内";
										else
											ptHorizontalBar.Tag = "外";
										ptHorizontalBar.Info1 = barH2;
										ptHorizontalBar.Info2 = barH2S;
										ptHorizontalBar.Color = barH2Color;
										if(isHInner2) {
											if(loopCount % 2 == 1) {
												ptHorizontalBar.Info1 = barH2Len;
												ptHorizontalBar.Color = barH2LenColor;
											}
										}
										if(i == 0 && ptExtentionLeft2 != null)
											lines2.Add(ptExtentionLeft2);
										lines2.Add(ptHorizontalBar);

										//分割されたブロックの境界で配置データを区切る
										if(i < ptHorizontals.Count - 1) {
											lst.Add(lines2.ToArray());
											lines2.Clear();
										}
									}
								}
							}
						}
						SYRALIO.Line3D ptExtentionRight2 = null;
						if(fixEndInner != null) {
							if(fixEndInner.Type == "内曲げ") {
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewInner, len2Inner, pos2, false);
								SYRALIO.Point3D exPoint2 = new SYRALIO.Point3D(skewInner - fixEndInner.C, len2Inner, pos2, false);
								ptExtentionRight2 = new SYRALIO.Line3D(exPoint1, exPoint2);
							}
							else if(fixEndInner.Type == "内折り") {
								SYRALIO.Point3D exPoint1 = new SYRALIO.Point3D(skewInner, len2Inner, pos2, false);
								SYRALIO.Point3D exPoint2 = new SYRALIO.Point3D(skewInner - fixEndInner.C, len2Inner + fixEndInner.B, pos2, false);
								ptExtentionRight2 = new SYRALIO.Line3D(exPoint1, exPoint2);
							}
							if(ptExtentionRight2 != null) {
								if(isLeftOutside)
									ptExtentionRight2.Tag = "内";
								else
									ptExtentionRight2.Tag = "外";
								ptExtentionRight2.Info1 = barH2;
								ptExtentionRight2.Info2 = barH2S;
								ptExtentionRight2.Color = barH2Color;
								if(isHInner2) {
									if(loopCount % 2 == 1) {
										ptExtentionRight2.Info1 = barH2Len;
										ptExtentionRight2.Color = barH2LenColor;
									}
								}
								if(lines2.Count > 0)
									lines2.Add(ptExtentionRight2);
							}
						}
						if(lines2.Count > 0)
							lst.Add(lines2.ToArray());

						pos += barHP;
						pos2 += barH2P;
						loopCount++;
					}
				}
				
				return lst;
			}
			catch(Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// 開口補強筋の3次元オブジェクトを取得する
		/// </summary>
		/// <param name="wall"></param>		
		/// <returns></returns>
		public List<SYRALIO.Line3D> GetOpenBar3D(SYRALIO.LineObject wall)
		{
			// Builds 3D opening reinforcement as single segments tagged by kind, with the bar in
			// Info1 and the name in Info2. Unlike GetOpenBar, every tag is split here, and field 4
			// is read as the diagonal set.
			try {
				List<SYRALIO.Line3D> lst = new List<SYRALIO.Line3D>();
				float wallLength = wall.GetLength();

				float minZ = 0;
				float maxZ = 0;
				if(wall.Info.ContainsKey("Z0")) {
					minZ = Convert.ToSingle(wall.Info["Z0"]);
					maxZ = Convert.ToSingle(wall.Info["Z3"]);
				}
				float sy2 = maxZ - minZ;
				float Cover = this.m_Ko;

				float holeInterval = 100.0f; //開口補強筋間隔

				for(int i = 0; i < wall.Opens.Count; i++) {
					SYRALIO.OpenObject Open = wall.Opens[i];
					string[] ary = Open.Tag.Split(new char[]{'|'});
					string[] obj = ary[1].Split(new char[]{','});
					float posX = Convert.ToSingle(obj[0]);
					float sizeX = Convert.ToSingle(obj[1]);
					float posY = Convert.ToSingle(obj[2]);
					float sizeY = Convert.ToSingle(obj[3]);

					//縦補強筋
					string[] objV = ary[2].Split(new char[]{','});
					int barVCnt = Convert.ToInt32(objV[0]);
					// Double walls halve each count and then place every bar on both faces. A
					// count of 4 therefore gives 2 positions × 2 faces, and a count of 3 gives 1 ×
					// 2.
					if(!IsSingle)
						barVCnt /= 2;
					string barVLen = objV[1];
					string barVName = objV[2];
					float barVL = Convert.ToSingle(objV[3]);
					float barVWidth = Rcd.GetBarDiameter(barVLen, true, false);
					Color barVColor = Rcd.GetBarColor(barVLen, false);

					//横補強筋
					string[] objH = ary[3].Split(new char[]{','});
					int barHCnt = Convert.ToInt32(objH[0]);
					if(!IsSingle)
						barHCnt /= 2;
					string barHLen = objH[1];
					string barHName = objH[2];
					float barHL = Convert.ToSingle(objH[3]);
					Color barHColor = Rcd.GetBarColor(barHLen, false);

					//斜め補強筋
					string[] objD = ary[4].Split(new char[]{','});
					int barDCnt = Convert.ToInt32(objD[0]);
					if(!IsSingle)
						barDCnt /= 2;
					string barDLen = objD[1];
					string barDName = objD[2];
					float barDL = Convert.ToSingle(objD[3]);
					Color barDColor = Rcd.GetBarColor(barDLen, false);

					float cos45 = (float)Math.Cos(45 * Math.PI / 180);
					float sin45 = (float)Math.Sin(45 * Math.PI / 180);
					// Face offsets come from the vertical reinforcing bar's diameter rather than
					// from the covers. Example: m_t 200 and diameter 13 give -87 and 87.
					float skewOuter = -m_t / 2 + barVWidth;
					float skewInner = m_t / 2 - barVWidth;

					//開口左側の縦補強筋
					float posV = posX - Cover;
					// Steps outward by 100 from one cover left of the opening; a position at or
					// below zero is skipped but still stepped.
					for(int j = 0; j < barVCnt; j++) {
						if(posV > 0.0f) {
							float posYMax = posY + sizeY / 2 - barVL / 2;
							float posYMin = posY + sizeY / 2 + barVL / 2;
							SYRALIO.Point3D start = new SYRALIO.Point3D(skewOuter, posV, posYMax, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skewOuter, posV, posYMin, false);
							SYRALIO.Line3D barV = new SYRALIO.Line3D(start, end);
							barV.Tag = "開口補強筋(縦)";
							barV.Info1 = barVLen;
							barV.Info2 = barVName;
							barV.Color = barVColor;
							lst.Add(barV);
							if(!IsSingle) {
								SYRALIO.Point3D start2 = new SYRALIO.Point3D(skewInner, posV, posYMax, false);
								SYRALIO.Point3D end2 = new SYRALIO.Point3D(skewInner, posV, posYMin, false);
								SYRALIO.Line3D barV2 = new SYRALIO.Line3D(start2, end2);
								barV2.Tag = "開口補強筋(縦)";
								barV2.Info1 = barVLen;
								barV2.Info2 = barVName;
								barV2.Color = barVColor;
								lst.Add(barV2);
							}
						}
						posV -= holeInterval;
					}

					//開口右側の縦補強筋
					posV = posX + sizeX + Cover;
					// Right-hand bars are kept while they lie inside the wall length.
					for(int j = 0; j < barVCnt; j++) {
						if(posV < wallLength) {
							float posYMax = posY + sizeY / 2 - barVL / 2;
							float posYMin = posY + sizeY / 2 + barVL / 2;
							SYRALIO.Point3D start = new SYRALIO.Point3D(skewOuter, posV, posYMax, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skewOuter, posV, posYMin, false);
							SYRALIO.Line3D barV = new SYRALIO.Line3D(start, end);
							barV.Tag = "開口補強筋(縦)";
							barV.Info1 = barVLen;
							barV.Info2 = barVName;
							barV.Color = barVColor;
							lst.Add(barV);
							if(!IsSingle) {
								SYRALIO.Point3D start2 = new SYRALIO.Point3D(skewInner, posV, posYMax, false);
								SYRALIO.Point3D end2 = new SYRALIO.Point3D(skewInner, posV, posYMin, false);
								SYRALIO.Line3D barV2 = new SYRALIO.Line3D(start2, end2);
								barV2.Tag = "開口補強筋(縦)";
								barV2.Info1 = barVLen;
								barV2.Info2 = barVName;
								barV2.Color = barVColor;
								lst.Add(barV2);
							}
						}
						posV += holeInterval;
					}

					//開口下側の横補強筋
					float posH = posY - Cover;
					// Bars below the opening are kept while above zero, and bars above it while
					// below the wall height; both sets are centred on the opening's mid-width.
					for(int j = 0; j < barHCnt; j++) {
						if(posH > 0.0f) {
							float posXMax = posX + sizeX / 2 - barHL / 2;
							float posXMin = posX + sizeX / 2 + barHL / 2;
							SYRALIO.Point3D start = new SYRALIO.Point3D(skewOuter, posXMax, posH, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skewOuter, posXMin, posH, false);
							SYRALIO.Line3D barH = new SYRALIO.Line3D(start, end);
							barH.Tag = "開口補強筋(横)";
							barH.Info1 = barHLen;
							barH.Info2 = barHName;
							barH.Color = barHColor;
							lst.Add(barH);
							if(!IsSingle) {
								SYRALIO.Point3D start2 = new SYRALIO.Point3D(skewInner, posXMax, posH, false);
								SYRALIO.Point3D end2 = new SYRALIO.Point3D(skewInner, posXMin, posH, false);
								SYRALIO.Line3D barH2 = new SYRALIO.Line3D(start2, end2);
								barH2.Tag = "開口補強筋(横)";
								barH2.Info1 = barHLen;
								barH2.Info2 = barHName;
								barH2.Color = barHColor;
								lst.Add(barH2);
							}
						}
						posH -= holeInterval;
					}

					//開口上側の横補強筋
					posH = posY + sizeY + Cover;
					for(int j = 0; j < barHCnt; j++) {
						if(posH < sy2) {
							float posXMax = posX + sizeX / 2 - barHL / 2;
							float posXMin = posX + sizeX / 2 + barHL / 2;
							SYRALIO.Point3D start = new SYRALIO.Point3D(skewOuter, posXMax, posH, false);
							SYRALIO.Point3D end = new SYRALIO.Point3D(skewOuter, posXMin, posH, false);
							SYRALIO.Line3D barH = new SYRALIO.Line3D(start, end);
							barH.Tag = "開口補強筋(横)";
							barH.Info1 = barHLen;
							barH.Info2 = barHName;
							barH.Color = barHColor;
							lst.Add(barH);
							if(!IsSingle) {
								SYRALIO.Point3D start2 = new SYRALIO.Point3D(skewInner, posXMax, posH, false);
								SYRALIO.Point3D end2 = new SYRALIO.Point3D(skewInner, posXMin, posH, false);
								SYRALIO.Line3D barH2 = new SYRALIO.Line3D(start2, end2);
								barH2.Tag = "開口補強筋(横)";
								barH2.Info1 = barHLen;
								barH2.Info2 = barHName;
								barH2.Color = barHColor;
								lst.Add(barH2);
							}
						}
						posH += holeInterval;
					}

					//開口四隅の斜め補強筋
					SYRALIO.LineObject barD1 = new SYRALIO.LineObject(new PointF(posX - Cover + barDL * cos45, posY - Cover - barDL * sin45),
						new PointF(posX - Cover - barDL * cos45, posY - Cover + barDL * sin45));
					SYRALIO.LineObject barD2 = new SYRALIO.LineObject(new PointF(posX + sizeX + Cover - barDL * cos45, posY - Cover - barDL * sin45),
						new PointF(posX + sizeX + Cover + barDL * cos45, posY - Cover + barDL * sin45));
					SYRALIO.LineObject barD3 = new SYRALIO.LineObject(new PointF(posX + sizeX + Cover - barDL * cos45, posY + sizeY + Cover + barDL * sin45),
						new PointF(posX + sizeX + Cover + barDL * cos45, posY + sizeY + Cover - barDL * sin45));
					SYRALIO.LineObject barD4 = new SYRALIO.LineObject(new PointF(posX - Cover + barDL * cos45, posY + sizeY + Cover + barDL * sin45),
						new PointF(posX - Cover - barDL * cos45, posY + sizeY + Cover - barDL * sin45));

					// Each diagonal is a 2D line in wall-local (along, height) coordinates,
					// 2·barDL long at 45° through a corner pushed out by the cover, and is placed
					// on each face as (offset, X, Y). A corner's bars are kept while the line's
					// midpoint lies inside the wall. After each round, GetTranslated(-100)
					// replaces the lower pair and GetTranslated(100) the upper pair.
					for(int j = 0; j < barDCnt; j++) {
						if(barD1.MidPoint.X > 0.0f && barD1.MidPoint.Y > 0.0f) {
							SYRALIO.Line3D barD = new SYRALIO.Line3D(new SYRALIO.Point3D(skewOuter, barD1.Sx, barD1.Sy, false), new SYRALIO.Point3D(skewOuter, barD1.Ex, barD1.Ey, false));
							barD.Tag = "開口補強筋(斜)";
							barD.Info1 = barDLen;
							barD.Info2 = barDName;
							barD.Color = barDColor;
							lst.Add(barD);
							if(!IsSingle) {
								SYRALIO.Line3D barD2nd = new SYRALIO.Line3D(new SYRALIO.Point3D(skewInner, barD1.Sx, barD1.Sy, false), new SYRALIO.Point3D(skewInner, barD1.Ex, barD1.Ey, false));
								barD2nd.Tag = "開口補強筋(斜)";
								barD2nd.Info1 = barDLen;
								barD2nd.Info2 = barDName;
								barD2nd.Color = barDColor;
								lst.Add(barD2nd);
							}
						}
						if(barD2.MidPoint.X < wallLength && barD2.MidPoint.Y > 0.0f) {
							SYRALIO.Line3D barD = new SYRALIO.Line3D(new SYRALIO.Point3D(skewOuter, barD2.Sx, barD2.Sy, false), new SYRALIO.Point3D(skewOuter, barD2.Ex, barD2.Ey, false));
							barD.Tag = "開口補強筋(斜)";
							barD.Info1 = barDLen;
							barD.Info2 = barDName;
							barD.Color = barDColor;
							lst.Add(barD);
							if(!IsSingle) {
								SYRALIO.Line3D barD2nd = new SYRALIO.Line3D(new SYRALIO.Point3D(skewInner, barD2.Sx, barD2.Sy, false), new SYRALIO.Point3D(skewInner, barD2.Ex, barD2.Ey, false));
								barD2nd.Tag = "開口補強筋(斜)";
								barD2nd.Info1 = barDLen;
								barD2nd.Info2 = barDName;
								barD2nd.Color = barDColor;
								lst.Add(barD2nd);
							}
						}
						if(barD3.MidPoint.X < wallLength && barD3.MidPoint.Y < sy2) {
							SYRALIO.Line3D barD = new SYRALIO.Line3D(new SYRALIO.Point3D(skewOuter, barD3.Sx, barD3.Sy, false), new SYRALIO.Point3D(skewOuter, barD3.Ex, barD3.Ey, false));
							barD.Tag = "開口補強筋(斜)";
							barD.Info1 = barDLen;
							barD.Info2 = barDName;
							barD.Color = barDColor;
							lst.Add(barD);
							if(!IsSingle) {
								SYRALIO.Line3D barD2nd = new SYRALIO.Line3D(new SYRALIO.Point3D(skewInner, barD3.Sx, barD3.Sy, false), new SYRALIO.Point3D(skewInner, barD3.Ex, barD3.Ey, false));
								barD2nd.Tag = "開口補強筋(斜)";
								barD2nd.Info1 = barDLen;
								barD2nd.Info2 = barDName;
								barD2nd.Color = barDColor;
								lst.Add(barD2nd);
							}
						}
						if(barD4.MidPoint.X > 0.0f && barD4.MidPoint.Y < sy2) {
							SYRALIO.Line3D barD = new SYRALIO.Line3D(new SYRALIO.Point3D(skewOuter, barD4.Sx, barD4.Sy, false), new SYRALIO.Point3D(skewOuter, barD4.Ex, barD4.Ey, false));
							barD.Tag = "開口補強筋(斜)";
							barD.Info1 = barDLen;
							barD.Info2 = barDName;
							barD.Color = barDColor;
							lst.Add(barD);
							if(!IsSingle) {
								SYRALIO.Line3D barD2nd = new SYRALIO.Line3D(new SYRALIO.Point3D(skewInner, barD4.Sx, barD4.Sy, false), new SYRALIO.Point3D(skewInner, barD4.Ex, barD4.Ey, false));
								barD2nd.Tag = "開口補強筋(斜)";
								barD2nd.Info1 = barDLen;
								barD2nd.Info2 = barDName;
								barD2nd.Color = barDColor;
								lst.Add(barD2nd);
							}
						}
						barD1 = barD1.GetTranslated(-holeInterval);
						barD2 = barD2.GetTranslated(-holeInterval);
						barD3 = barD3.GetTranslated(holeInterval);
						barD4 = barD4.GetTranslated(holeInterval);
					}
				}
				return lst;
			}
			catch(Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}
		#endregion
	}
}
