/*
 * Works out the extent one drawing sheet covers from the base lines and members held in a
 * DrawingPanel. SetPlan takes the X range from untagged vertical base lines and the Y range from
 * horizontal ones. When a direction has no such line, it falls back to the end points of all
 * untagged lines. SetElevation takes the horizontal range from the named base lines that cross a
 * given frame line. It takes the height range from floor levels and from the level data stored on
 * columns, beams, walls and slabs. Both methods write the fields that the read-only properties
 * return.
 */
using System;
using System.Collections.Generic;

using SYRALIO;

namespace RCD
{
	/// <summary>
	/// DrawingArea ｸﾗｽ(1枚の図面に描く範囲)
	/// 伏図: Sx,Ex は通り芯の X、Sy,Ey は Y の範囲。
	/// 軸組図: Sx,Ex は構面に交わる通り芯の構面方向の位置(南北面は X、東西面は Y)、
	/// Sy,Ey は部材と階の高さ(Z)の範囲。
	/// </summary>
	public class DrawingArea
	{
		/// <summary>
		/// SetElevation reads floor levels and level names through m_Rcd. SetPlan uses only m_Dp.
		/// </summary>
		private Rcd m_Rcd = null;
		private DrawingPanel m_Dp = null;
		private float m_Sx = 0;
		private float m_Sy = 0;
		private float m_Ex = 0;
		private float m_Ey = 0;
		private LineObject m_StartBaseLine = null;
		private LineObject m_EndBaseLine = null;

		public DrawingArea(Rcd rcd, DrawingPanel dp)
		{
			m_Rcd = rcd;
			m_Dp = dp;
		}

		#region ﾌﾟﾛﾊﾟﾃｨ

		public float Sx
		{
			get { return m_Sx; }
		}

		public float Sy
		{
			get { return m_Sy; }
		}

		public float Ex
		{
			get { return m_Ex; }
		}

		public float Ey
		{
			get { return m_Ey; }
		}

		/// <summary>
		/// 範囲の始めの通り芯
		/// </summary>
		public LineObject StartBaseLine
		{
			get { return m_StartBaseLine; }
		}

		/// <summary>
		/// 範囲の終りの通り芯
		/// </summary>
		public LineObject EndBaseLine
		{
			get { return m_EndBaseLine; }
		}

		#endregion

		#region ﾒｿｯﾄﾞ

		/// <summary>
		/// 伏図の範囲(通り芯の範囲)を求める
		/// </summary>
		public void SetPlan()
		{
			List<float> xs = new List<float>();
			List<float> ys = new List<float>();
			List<float> all_x = new List<float>();
			List<float> all_y = new List<float>();
			for (int i = 0; i < m_Dp.BaseLines.Count; i++)
			{
				LineObject lo = m_Dp.BaseLines[i];
				// Only lines whose Tag is empty count toward the plan range.
				if (lo.Tag != string.Empty) continue;
				if (lo.IsVertical)
				{
					xs.Add(lo.Sx);
					// The start and end lines are compared against their current values, and
					// SetPlan does not clear them first.
					if (m_StartBaseLine == null || lo.Sx < m_StartBaseLine.Sx) m_StartBaseLine = lo;
					if (m_EndBaseLine == null || lo.Sx > m_EndBaseLine.Sx) m_EndBaseLine = lo;
				}
				else if (lo.IsHorizontal) ys.Add(lo.Sy);
				// Both end points of every untagged line go into the fallback lists, whatever the
				// line's direction.
				all_x.Add(lo.Sx); all_x.Add(lo.Ex);
				all_y.Add(lo.Sy); all_y.Add(lo.Ey);
			}
			// 縦(横)の通り芯がなければ全ての通り芯の端点で決める
			if (xs.Count == 0) xs = all_x;
			if (ys.Count == 0) ys = all_y;
			// With no untagged lines at all, both ranges keep their previous values, which are 0
			// on a new object.
			if (xs.Count > 0) { m_Sx = Min(xs); m_Ex = Max(xs); }
			if (ys.Count > 0) { m_Sy = Min(ys); m_Ey = Max(ys); }
		}

		/// <summary>
		/// 軸組図の範囲を求める
		/// </summary>
		/// <param name="baseLine">構面の通り芯</param>
		/// <param name="direction">見る方向(北・南・東・西)</param>
		public void SetElevation(LineObject baseLine, string direction)
		{
			// Any direction other than 北 or 南 is handled as east/west and uses Y positions.
			bool horizDirection = (direction == "北" || direction == "南");

			// 構面に交わる通り芯の範囲
			m_StartBaseLine = null;
			m_EndBaseLine = null;
			for (int i = 0; i < m_Dp.BaseLines.Count; i++)
			{
				LineObject lo = m_Dp.BaseLines[i];
				// Unnamed lines, parallel lines and lines that do not cross the frame are skipped,
				// so only named grid lines that cross it set the range.
				if (lo.Name == string.Empty || lo.IsParallel(baseLine) || !lo.HasCrossPoint(baseLine)) continue;
				// Position reads only the start point of each line (Sx or Sy).
				if (m_StartBaseLine == null || Position(lo, horizDirection) < Position(m_StartBaseLine, horizDirection)) m_StartBaseLine = lo;
				if (m_EndBaseLine == null || Position(lo, horizDirection) > Position(m_EndBaseLine, horizDirection)) m_EndBaseLine = lo;
			}
			if (m_StartBaseLine != null)
			{
				m_Sx = Position(m_StartBaseLine, horizDirection);
				m_Ex = Position(m_EndBaseLine, horizDirection);
			}
			else
			{
				// 交わる通り芯がなければ構面の通り芯の長さ
				m_StartBaseLine = baseLine;
				m_EndBaseLine = baseLine;
				m_Sx = horizDirection ? Math.Min(baseLine.Sx, baseLine.Ex) : Math.Min(baseLine.Sy, baseLine.Ey);
				m_Ex = horizDirection ? Math.Max(baseLine.Sx, baseLine.Ex) : Math.Max(baseLine.Sy, baseLine.Ey);
			}

			// 高さの範囲(階、柱・梁 SZ/EZ、壁 Z0/Z3、床 Level)
			List<float> zs = new List<float>();
			if (m_Rcd.FloorList != null)
			{
				for (int i = 0; i < m_Rcd.FloorList.Count; i++) zs.Add(m_Rcd.FloorList[i].Level);
			}
			for (int i = 0; i < m_Dp.Points.Count; i++)
			{
				PointObject p = m_Dp.Points[i];
				// IndexOf matches anywhere in the layer name. AddLevels adds values only when both
				// keys are present.
				if (p.Layer.IndexOf("Column_") != -1) AddLevels(zs, p.Info, "SZ", "EZ");
			}
			for (int i = 0; i < m_Dp.Lines.Count; i++)
			{
				LineObject l = m_Dp.Lines[i];
				if (l.Layer.IndexOf("Beam_") != -1) AddLevels(zs, l.Info, "SZ", "EZ");
				else if (l.Layer.IndexOf("Wall_") != -1) AddLevels(zs, l.Info, "Z0", "Z3");
			}
			for (int i = 0; i < m_Dp.Polygons.Count; i++)
			{
				PolygonObject pol = m_Dp.Polygons[i];
				// Slab levels are stored as names and are turned into heights through
				// m_Rcd.GetLevel.
				if (pol.Layer.IndexOf("Slab_") != -1 && pol.Info.ContainsKey("Level"))
					zs.Add(m_Rcd.GetLevel(pol.Info["Level"].ToString()));
			}
			// When no level is found, Sy and Ey keep their earlier values.
			if (zs.Count > 0) { m_Sy = Min(zs); m_Ey = Max(zs); }
		}

		private static void AddLevels(List<float> zs, HashtableEx info, string min, string max)
		{
			if (info.ContainsKey(min) && info.ContainsKey(max))
			{
				zs.Add(Convert.ToSingle(info[min]));
				zs.Add(Convert.ToSingle(info[max]));
			}
		}

		private static float Position(LineObject lo, bool horizDirection)
		{
			return horizDirection ? lo.Sx : lo.Sy;
		}

		private static float Min(List<float> list)
		{
			// An empty list would return float.MaxValue, but both callers check Count > 0 before
			// calling.
			float v = float.MaxValue;
			foreach (float f in list) if (f < v) v = f;
			return v;
		}

		private static float Max(List<float> list)
		{
			float v = float.MinValue;
			foreach (float f in list) if (f > v) v = f;
			return v;
		}

		#endregion
	}
}
