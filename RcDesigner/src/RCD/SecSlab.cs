using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using SYRALIO;

namespace RCD
{
	/// <summary>
	/// Slab の断面情報を表すクラスです。
	/// </summary>
	public class SecSlab
	{
		#region "メンバ変数"
		/// <summary>
		/// BarForm is one of "標準" (end, centre and column-strip bars), "2方向", "1方向" (one
		/// BarDouble or BarSingle set) and "1方向2分割" (base, tip and transverse bars). BarType
		/// "ｼﾝｸﾞﾙ" keeps only the upper bars.
		/// </summary>
		private int m_Id = 0;
		private string m_Name = string.Empty;
		private string m_Fc = string.Empty;
		private float m_t = 0.0f;
		private float m_Ku = 0.0f;
		private float m_Kl = 0.0f;
		private string m_BarForm = "標準";
		private string m_BarType = "ﾀﾞﾌﾞﾙ";
		private bool m_IsFoundation = false;
		private bool m_IsCanti = false;
		private bool m_IsEarthen = false;
		private BarSlab m_BarEdge = new BarSlab();        // 柱列帯
		private BarSlab m_BarEnd = new BarSlab();         // 端部
		private BarSlab m_BarCenter = new BarSlab();      // 中央
		private BarSlab m_BarDouble = new BarSlab();      // 2方向, 1方向(ﾀﾞﾌﾞﾙ)
		private BarSlab m_BarSingle = new BarSlab();      // 2方向(ｼﾝｸﾞﾙ)
		private BarSlab m_BarBase = new BarSlab();        // 1方向2分割 端部
		private BarSlab m_BarTip = new BarSlab();         // 1方向2分割 先端
		private BarSlab m_BarTransverse = new BarSlab();  // 1方向2分割 配力筋
		#endregion

		#region "コンストラクタ"
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SecSlab() {}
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
		/// 鉄筋強度: read from the short upper bar of the set the form uses (as the section list
		/// shows it); setting it gives every bar of the slab that strength.
		/// </summary>
		public string BarStrength
		{
			set
			{
				foreach(BarSlab b in AllBars) {
					b.SUpper.Strength = value;
					b.SLower.Strength = value;
					b.LUpper.Strength = value;
					b.LLower.Strength = value;
				}
			}
			get	{	return GetRebar(true, true, true, "柱列帯").Strength;	}
		}
		/// <summary>
		/// スラブの厚さ
		/// </summary>
		public float t
		{
			set	{	m_t = value;	}
			get	{	return m_t;	}
		}
		/// <summary>
		/// 上端かぶり
		/// </summary>
		public float Ku
		{
			set	{	m_Ku = value;	}
			get	{	return m_Ku;	}
		}
		/// <summary>
		/// 下端かぶり
		/// </summary>
		public float Kl
		{
			set	{	m_Kl = value;	}
			get	{	return m_Kl;	}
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
		/// 基礎スラブ
		/// </summary>
		public bool IsFoundation
		{
			set	{	m_IsFoundation = value;	}
			get	{	return m_IsFoundation;	}
		}
		/// <summary>
		/// 片持ちスラブ
		/// </summary>
		public bool IsCanti
		{
			set	{	m_IsCanti = value;	}
			get	{	return m_IsCanti;	}
		}
		/// <summary>
		/// 土間スラブ
		/// </summary>
		public bool IsEarthen
		{
			set	{	m_IsEarthen = value;	}
			get	{	return m_IsEarthen;	}
		}
		public BarSlab BarEdge
		{
			set	{	m_BarEdge = value;	}
			get	{	return m_BarEdge;	}
		}
		public BarSlab BarEnd
		{
			set	{	m_BarEnd = value;	}
			get	{	return m_BarEnd;	}
		}
		public BarSlab BarCenter
		{
			set	{	m_BarCenter = value;	}
			get	{	return m_BarCenter;	}
		}
		public BarSlab BarDouble
		{
			set	{	m_BarDouble = value;	}
			get	{	return m_BarDouble;	}
		}
		public BarSlab BarSingle
		{
			set	{	m_BarSingle = value;	}
			get	{	return m_BarSingle;	}
		}
		public BarSlab BarBase
		{
			set	{	m_BarBase = value;	}
			get	{	return m_BarBase;	}
		}
		public BarSlab BarTip
		{
			set	{	m_BarTip = value;	}
			get	{	return m_BarTip;	}
		}
		public BarSlab BarTransverse
		{
			set	{	m_BarTransverse = value;	}
			get	{	return m_BarTransverse;	}
		}
		/// <summary>
		/// シングル配筋
		/// </summary>
		public bool IsSingle
		{
			get	{	return (m_BarType == "ｼﾝｸﾞﾙ");	}
		}
		/// <summary>
		/// 配筋の有無
		/// </summary>
		public bool HasBar
		{
			get
			{
				// As for walls, only the main (column strip / base) bars are checked.
				Rebar su = GetRebar(true, true, true, "柱列帯");
				Rebar lu = GetRebar(false, true, true, "柱列帯");
				if(IsSingle)
					return (su.Bar != string.Empty && lu.Bar != string.Empty);
				Rebar sl = GetRebar(true, false, true, "柱列帯");
				Rebar ll = GetRebar(false, false, true, "柱列帯");
				return (su.Bar != string.Empty && lu.Bar != string.Empty &&
					sl.Bar != string.Empty && ll.Bar != string.Empty);
			}
		}
		private BarSlab[] AllBars
		{
			get { return new BarSlab[] { m_BarEdge, m_BarEnd, m_BarCenter, m_BarDouble, m_BarSingle, m_BarBase, m_BarTip, m_BarTransverse }; }
		}
		#endregion

		#region "メソッド"
		/// <summary>
		/// 鉄筋の仕様文字列を取得する
		/// </summary>
		/// <param name="isShort">短辺(主筋)の場合true、長辺(配力筋)の場合false</param>
		/// <param name="isUpper">上端筋の場合true、下端筋の場合false</param>
		/// <returns>仕様文字列</returns>
		public string GetSpec(bool isShort, bool isUpper)
		{
			StringBuilder sb = new StringBuilder();
			if(m_BarForm.IndexOf("1方向") != -1)
				sb.Append(isShort ? "主筋" : "配力筋");
			else
				sb.Append(isShort ? "短辺" : "長辺");
			if(!IsSingle)
				sb.Append(isUpper ? "上端" : "下端");

			if(m_BarForm == "標準") {
				Rebar barEnd = GetRebar(isShort, isUpper, true, "柱間帯");
				Rebar barCenter = GetRebar(isShort, isUpper, false, "柱間帯");
				Rebar barEdge = GetRebar(isShort, isUpper, true, "柱列帯");
				sb.Append("(端部)" + barEnd.Bar + "@" + barEnd.Pitch.ToString());
				sb.Append("(中央)" + barCenter.Bar + "@" + barCenter.Pitch.ToString());
				sb.Append("(柱列帯)" + barEdge.Bar + "@" + barEdge.Pitch.ToString());
			}
			else if(m_BarForm == "1方向2分割" && isShort) {
				Rebar barBase = GetRebar(true, isUpper, true, string.Empty);
				Rebar barTip = GetRebar(true, isUpper, false, string.Empty);
				sb.Append("(端部)" + barBase.Bar + "@" + barBase.Pitch.ToString());
				sb.Append("(先端)" + barTip.Bar + "@" + barTip.Pitch.ToString());
			}
			else {
				Rebar bar = GetRebar(isShort, isUpper, true, string.Empty);
				sb.Append(bar.Bar + "@" + bar.Pitch.ToString());
			}
			return sb.ToString();
		}

		/// <summary>
		/// 鉄筋情報を取得する
		/// </summary>
		/// <param name="isShort">短辺(主筋)の場合true、長辺(配力筋)の場合false</param>
		/// <param name="isUpper">上端筋の場合true、下端筋の場合false</param>
		/// <param name="isEnd">端部の場合true、中央(先端)の場合false</param>
		/// <param name="strip">"柱列帯" で柱列帯の鉄筋(標準のみ)</param>
		/// <returns>Rebar</returns>
		public Rebar GetRebar(bool isShort, bool isUpper, bool isEnd, string strip)
		{
			BarSlab b;
			if(m_BarForm == "標準") {
				if(strip == "柱列帯")
					b = m_BarEdge;
				else if(isEnd)
					b = m_BarEnd;
				else
					b = m_BarCenter;
			}
			else if(m_BarForm == "1方向2分割") {
				if(!isShort)
					b = m_BarTransverse;
				else if(isEnd)
					b = m_BarBase;
				else
					b = m_BarTip;
			}
			else if(m_BarForm == "2方向" && IsSingle)
				b = m_BarSingle;
			else
				b = m_BarDouble;

			// A single-layer slab has its bars in the upper slots only.
			if(isShort)
				return (isUpper || IsSingle) ? b.SUpper : b.SLower;
			else
				return (isUpper || IsSingle) ? b.LUpper : b.LLower;
		}

		/// <summary>
		/// 水平方向(X方向)に走る鉄筋の図面オブジェクトを取得する
		/// </summary>
		public List<LineObject> GetHorizontalBar(Rcd rcd, DrawingPanel dp, PolygonObject slab, bool isTop)
		{
			return GetBars(rcd, dp, slab, isTop, true);
		}

		/// <summary>
		/// 垂直方向(Y方向)に走る鉄筋の図面オブジェクトを取得する
		/// </summary>
		public List<LineObject> GetVerticalBar(Rcd rcd, DrawingPanel dp, PolygonObject slab, bool isTop)
		{
			return GetBars(rcd, dp, slab, isTop, false);
		}

		/// <summary>
		/// 水平方向(X方向)に走る鉄筋の3D線分を取得する(上端筋、下端筋)
		/// </summary>
		public List<Line3D[]> GetHorizontalBar3D(Rcd rcd, DrawingPanel dp, PolygonObject slab)
		{
			return GetBars3D(rcd, dp, slab, true);
		}

		/// <summary>
		/// 垂直方向(Y方向)に走る鉄筋の3D線分を取得する(上端筋、下端筋)
		/// </summary>
		public List<Line3D[]> GetVerticalBar3D(Rcd rcd, DrawingPanel dp, PolygonObject slab)
		{
			return GetBars3D(rcd, dp, slab, false);
		}

		/// <summary>
		/// 短辺方向が水平か(スラブの Info "Direction" が "水平")
		/// </summary>
		private static bool IsShortHorizontal(PolygonObject slab)
		{
			return !slab.Info.ContainsKey("Direction") || slab.Info["Direction"].ToString() == "水平";
		}

		/// <summary>
		/// Bars of one layer running along X (isX) or Y, at the pitch of the layer's bar, clipped to
		/// the slab outline and cut at the slab openings ("SlabOpen_" + floor) of the panel. Bars
		/// shorter than Rcd.MinLengthBar are left out.
		/// </summary>
		private List<LineObject> GetBars(Rcd rcd, DrawingPanel dp, PolygonObject slab, bool isTop, bool isX)
		{
			List<LineObject> lst = new List<LineObject>();
			if(!isTop && IsSingle) return lst;
			bool isShort = (IsShortHorizontal(slab) == isX);
			// 標準 and 1方向2分割 are drawn with their main (column strip / base) bars.
			Rebar rb = GetRebar(isShort, isTop, true, "柱列帯");
			if(rb.Bar == string.Empty || rb.Pitch <= 0) return lst;

			float d = Rcd.GetBarDiameter(rb.Bar);
			Color color = Rcd.GetBarColor(rb.Bar, Rcd.IsHighStrengthBar(rb.Strength));

			// 開口
			List<PointF[]> opens = new List<PointF[]>();
			string floor = slab.Layer.StartsWith("Slab_") ? slab.Layer.Substring(5) : slab.Layer;
			if(dp != null) {
				for(int i = 0; i < dp.Polygons.Count; i++) {
					if(dp.Polygons[i].Layer == "SlabOpen_" + floor) opens.Add(dp.Polygons[i].Points);
				}
			}

			PointF[] pts = slab.Points;
			float min = float.MaxValue, max = float.MinValue;
			for(int i = 0; i < pts.Length; i++) {
				float v = isX ? pts[i].Y : pts[i].X;
				if(v < min) min = v;
				if(v > max) max = v;
			}
			// The first bar lies half a pitch inside the outline.
			for(float pos = min + rb.Pitch / 2; pos < max; pos += rb.Pitch) {
				List<float[]> segs = GetSpans(pts, pos, isX);
				for(int k = 0; k < opens.Count; k++) {
					List<float[]> cuts = GetSpans(opens[k], pos, isX);
					for(int c = 0; c < cuts.Count; c++) segs = CutSpans(segs, cuts[c]);
				}
				for(int s = 0; s < segs.Count; s++) {
					if(segs[s][1] - segs[s][0] < Rcd.MinLengthBar) continue;
					PointF p1 = isX ? new PointF(segs[s][0], pos) : new PointF(pos, segs[s][0]);
					PointF p2 = isX ? new PointF(segs[s][1], pos) : new PointF(pos, segs[s][1]);
					LineObject line = new LineObject(p1, p2);
					line.Color = color;
					line.RealWidth = d;
					line.Info.Set("Bar", rb.Bar);
					line.Info.Set("Strength", rb.Strength);
					line.Info.Set("Parts", isTop ? "上端筋" : "下端筋");
					lst.Add(line);
				}
			}
			return lst;
		}

		/// <summary>
		/// Upper and lower bars as 3D lines: each bar is one Line3D at the slab level less the
		/// cover (upper) or less the thickness plus the cover (lower), the bar centre on it.
		/// </summary>
		private List<Line3D[]> GetBars3D(Rcd rcd, DrawingPanel dp, PolygonObject slab, bool isX)
		{
			List<Line3D[]> lst = new List<Line3D[]>();
			string lv = slab.Info.ContainsKey("Level") ? slab.Info["Level"].ToString() : "0";
			float level = lv.IndexOf('|') != -1 ? rcd.GetLevel(lv) : Convert.ToSingle(lv);
			for(int n = 0; n < 2; n++) {
				bool isTop = (n == 0);
				List<LineObject> bars = GetBars(rcd, dp, slab, isTop, isX);
				for(int i = 0; i < bars.Count; i++) {
					LineObject b = bars[i];
					float d = b.RealWidth;
					float z = isTop ? level - m_Ku - d / 2 : level - m_t + m_Kl + d / 2;
					Line3D l3 = new Line3D(new Point3D(b.Sx, b.Sy, z), new Point3D(b.Ex, b.Ey, z));
					l3.Tag = b.Info["Parts"].ToString();
					l3.Info1 = b.Info["Bar"].ToString();
					l3.Info2 = b.Info["Strength"].ToString();
					l3.Color = b.Color;
					lst.Add(new Line3D[] { l3 });
				}
			}
			return lst;
		}

		/// <summary>
		/// Spans (from, to) where the line at pos (y = pos for isX, else x = pos) lies inside the
		/// polygon, by pairing the sorted crossings with its edges.
		/// </summary>
		private static List<float[]> GetSpans(PointF[] pts, float pos, bool isX)
		{
			List<float> xs = new List<float>();
			for(int i = 0; i < pts.Length; i++) {
				PointF a = pts[i];
				PointF b = pts[(i + 1) % pts.Length];
				float a1 = isX ? a.Y : a.X, b1 = isX ? b.Y : b.X;
				float a2 = isX ? a.X : a.Y, b2 = isX ? b.X : b.Y;
				if((a1 <= pos && pos < b1) || (b1 <= pos && pos < a1))
					xs.Add(a2 + (pos - a1) * (b2 - a2) / (b1 - a1));
			}
			xs.Sort();
			List<float[]> spans = new List<float[]>();
			for(int i = 0; i + 1 < xs.Count; i += 2) spans.Add(new float[] { xs[i], xs[i + 1] });
			return spans;
		}

		private static List<float[]> CutSpans(List<float[]> spans, float[] cut)
		{
			List<float[]> rtn = new List<float[]>();
			for(int i = 0; i < spans.Count; i++) {
				float[] s = spans[i];
				if(cut[1] <= s[0] || s[1] <= cut[0]) { rtn.Add(s); continue; }
				if(s[0] < cut[0]) rtn.Add(new float[] { s[0], cut[0] });
				if(cut[1] < s[1]) rtn.Add(new float[] { cut[1], s[1] });
			}
			return rtn;
		}
		#endregion
	}
}
