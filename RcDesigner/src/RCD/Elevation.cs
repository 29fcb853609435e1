/*
 * Builds one elevation drawing of a reinforced-concrete frame along a chosen grid line and adds it
 * as text, lines, polygons, arcs and dimensions to a SYRALIO Drawing. The caller sets the
 * insertion point, the base grid line, the view direction and the flags through the write-only
 * properties, then calls Draw. Draw first sets up a DrawingArea for that grid line and direction.
 * It then draws the title-block text and the member list, followed by the grid lines with floor
 * levels and dimensions, and finally the columns, beams, walls and footings found on the base
 * line. Each member's local coordinates are shifted by the insertion point minus the area's start
 * corner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using SYRALIO;


namespace RCD
{
	/// <summary>
	/// Elevation の概要の説明です。
	/// </summary>
	public class Elevation
	{
		/// <summary>
		/// Name appended to every rethrown error message so the failing method can be located, e.g.
		/// "(Elevation.DrawBeam)".
		/// </summary>
		private string m_ClassName = "Elevation";
		private Rcd m_Rcd = null;
		private DrawingPanel m_Dp = null;
		private Drawing m_Drawing = null;
		/// <summary>
		/// Insertion point in drawing units; every shape coordinate is offset from it. It stays
		/// PointF.Empty (0,0) unless the Origin property is set before Draw.
		/// </summary>
		private PointF m_Origin = PointF.Empty;
		/// <summary>
		/// Grid line the elevation is taken along; members are fetched from the model by passing it
		/// to the Rcd queries, and other grid lines are kept only when they cross it.
		/// </summary>
		private LineObject m_BaseLine = null;
		/// <summary>
		/// View direction as one of the Japanese compass words 南, 北, 東 or 西 (south, north, east,
		/// west). North and south views use plan X as the horizontal axis, east and west use plan
		/// Y, and north and west are mirrored about the area's end edge.
		/// </summary>
		private string m_Direction = "南";
		private string m_DrawingTitle = string.Empty;
		private string m_DrawingNumber = string.Empty;
		private float m_Scale = 1.0f;
		private string m_TextStyle = "2.5x2.5";
		private float m_TextHeight = 2.5f;
		private float m_DimensionTextHeight = 2.5f;
		/// <summary>
		/// Gap used for floor-line overhang and for the dimension offset and extension length; the
		/// constructor replaces this default with 6.
		/// </summary>
		private float m_DimensionPitch = 4.0f;
		/// <summary>
		/// Multiplier of the scale used to extend grid lines below the area and floor lines to the
		/// left; the constructor replaces this default with 3.
		/// </summary>
		private float m_ExtRatio = 22.0f;
		private bool m_DrawList = true;
		private bool m_DrawBar = true;
		private bool m_DrawCode = true;

		/// <summary>
		/// Elevationクラスのインスタンスを作成
		/// </summary>
		/// <param name="rcd">Rcd.Rcd</param>
		/// <param name="dp">SYRALIO.DrawingPanel</param>
		/// <param name="dwg">SYRALIO.Drawing</param>
		public Elevation(Rcd rcd, DrawingPanel dp, Drawing dwg)
		{
			// The text settings are copied from the drawing so that labels match its style unless
			// the setters below override them afterwards.
			m_Rcd = rcd;
			m_Dp = dp;
			m_Drawing = dwg;

			m_Scale = m_Drawing.Scale;
			m_TextStyle = m_Drawing.TextStyle;
			m_TextHeight = m_Drawing.TextHeight;
			m_DimensionTextHeight = m_Drawing.DimensionTextHeight;
			
			// These two fixed values replace the field defaults for every instance, so the
			// initialisers above them never take effect.
			m_DimensionPitch = 6;
			m_ExtRatio = 3;
		}

		/// <summary>
		/// クラス名を表す文字列を取得する。
		/// </summary>
		public string ClassName
		{
			get {return m_ClassName;}
		}

		/// <summary>
		/// 図面を表すDrawing.Drawingを取得する。
		/// </summary>
		public Drawing Drawing
		{
			get {return m_Drawing;}
		}

		/// <summary>
		/// 図形の挿入位置を表すPointFを設定する。
		/// </summary>
		public PointF Origin
		{
			set {m_Origin = value;}
		}

		/// <summary>
		/// 展開基準とする通芯を表すCNET.LineObjectを設定する。
		/// </summary>
		public LineObject BaseLine
		{
			set {m_BaseLine = value;}
		}

		/// <summary>
		/// 展開方向を表す文字列を設定する。
		/// </summary>
		public string Direction
		{
			set {m_Direction = value;}
		}

		/// <summary>
		/// 図面名称を表すタイトル枠文字列を設定する。
		/// </summary>
		public string Title
		{
			set {m_DrawingTitle = value;}
		}

		/// <summary>
		/// 縮尺を表す実数を設定する。
		/// </summary>
		public float Scale
		{
			set {m_Scale = value;}
		}

		/// <summary>
		/// 文字スタイルを表す文字列を設定する。
		/// </summary>
		public string TextStyle
		{
			set {m_TextStyle = value;}
		}

		/// <summary>
		/// 文字高さを表す実数を設定する。
		/// </summary>
		public float TextHeight
		{
			set {m_TextHeight = value;}
		}

		/// <summary>
		/// 寸法文字高さを表す実数を設定する。
		/// </summary>
		public float DimensionTextHeight
		{
			set {m_DimensionTextHeight = value;}
		}

		/// <summary>
		/// 部材リスト表示フラグを表すブール値を設定する。
		/// </summary>
		public bool DrawList
		{
			set {m_DrawList = value;}
		}

		/// <summary>
		/// 筋表示フラグを表すブール値を設定する。
		/// </summary>
		public bool DrawBar
		{
			set {m_DrawBar = value;}
		}

		/// <summary>
		/// 符号表示フラグを表すブール値を設定する。
		/// </summary>
		public bool DrawCode
		{
			set {m_DrawCode = value;}
		}

		/// <summary>
		/// 図形を描きます
		/// </summary>
		public void Draw()
		{
			// Every step below draws into the same Drawing, so an exception part way leaves the
			// entities added so far in place.
			try
			{
				// The area supplies Sx, Sy, Ex, Ey and the first and last grid lines of this
				// elevation; it must be set up from the base line and direction before any draw
				// step reads it.
				DrawingArea da = new DrawingArea(m_Rcd, m_Dp);
				da.SetElevation(m_BaseLine, m_Direction);

				DrawInfo();

				// The member list depends only on the flag; bars and codes are passed on to each
				// member method instead of being read from the fields there.
				if (m_DrawList) DrawMemberList();
				DrawBaseLine(da);
				DrawColumn(da, m_DrawBar, m_DrawCode);
				DrawBeam(da, m_DrawBar, m_DrawCode);
				DrawWall(da, m_DrawBar, m_DrawCode);
				DrawFooting(da, m_DrawBar, m_DrawCode);
			}
			catch (Exception ex)
			{
                // Only the message is carried into the new exception, so the caller sees the
                // method suffix added by the inner handlers but not the original stack.
                throw new System.ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// インフォメーション描画
		/// </summary>
		private void DrawInfo()
		{
			try
			{
				// A missing drawing skips the title block silently, while the later steps would
				// fail and be rethrown.
				if (m_Drawing == null) return;

				string layer = DxfLayerEnum.BORDER.ToString();
				string textStyle;
				float textHeight;
				int length = 0;
				float width = 0;
				PointF pt = PointF.Empty;
				string text;

				//
				//タイトル枠
				//
				if (true)
				{
					// Title-block text uses fixed paper positions in millimetres multiplied by the
					// scale, so at scale 50 the point (6, -126) becomes (300, -6300) in model
					// units.
					textStyle = "2x2";
					textHeight = 2;


					// 作成年月日
					text = "作成年月日";
					pt = new PointF(6 * m_Scale, -126 * m_Scale);
					m_Drawing.AddText(layer, text, textHeight, pt, textStyle);
					text = "承認";
					pt = new PointF(3.5f * m_Scale, -133.5f * m_Scale);
					m_Drawing.AddText(layer, text, textHeight, pt, textStyle);

					// 担当者
					text = "担当";
					pt = new PointF(14.5f * m_Scale, -133.5f * m_Scale);
					m_Drawing.AddText(layer, text, textHeight, pt, textStyle);

					// 縮尺
					text = "縮  尺";
					pt = new PointF(30 * m_Scale, -126 * m_Scale);
					m_Drawing.AddText(layer, text, textHeight, pt, textStyle);

					// 工事名称
					text = "工事名称";
					pt = new PointF(46 * m_Scale, -126 * m_Scale);
					m_Drawing.AddText(layer, text, textHeight, pt, textStyle);

					// 図面名称
					text = "図面名称";
					pt = new PointF(116.5f * m_Scale, -126 * m_Scale);
					m_Drawing.AddText(layer, text, textHeight, pt, textStyle);

					// 図番
					text = "図面番号";
					pt = new PointF(188.5f * m_Scale, -126 * m_Scale);
					m_Drawing.AddText(layer, text, textHeight, pt, textStyle);
				}

				// Each company line is written only when its text is non-empty, on rows at y =
				// -128, -131, -134 and -137 paper units, left-bottom aligned.
				if (m_Rcd.MyCompany != string.Empty)
				{
					textStyle  = "3x3";
					textHeight = 3;
					pt = new PointF(-96 * m_Scale, -128 * m_Scale);
					m_Drawing.AddText(layer, (int)DxfAlignEnum.LeftBottom, m_Rcd.MyCompany, textHeight, pt, textStyle);
				}

				if (m_Rcd.MyAddress != string.Empty)
				{
					textStyle  = "2x2";
					textHeight = 2;
					pt = new PointF(-94 * m_Scale, -131 * m_Scale);
					m_Drawing.AddText(layer, (int)DxfAlignEnum.LeftBottom, m_Rcd.MyAddress, textHeight, pt, textStyle);
				}

				if (m_Rcd.MyPhone != string.Empty)
				{
					textStyle  = "2x2";
					textHeight = 2;
					pt = new PointF(-94 * m_Scale, -134 * m_Scale);
					m_Drawing.AddText(layer, (int)DxfAlignEnum.LeftBottom, m_Rcd.MyPhone, textHeight, pt, textStyle);
				}

				if (m_Rcd.MyUrl != string.Empty)
				{
					textStyle  = "2x2";
					textHeight = 2;
					pt = new PointF(-94 * m_Scale, -137 * m_Scale);
					m_Drawing.AddText(layer, (int)DxfAlignEnum.LeftBottom, m_Rcd.MyUrl, textHeight, pt, textStyle);
				}

				// Staff names containing "Admin" are left off the sheet. Otherwise the name is
				// centred on x = 16.5 using an estimated width.
				if (m_Rcd.Staff != string.Empty && m_Rcd.Staff.IndexOf("Admin") == -1)
				{
					// Width is estimated from the Shift_JIS byte count: half-width characters take
					// one byte and full-width ones take two, so each byte is counted as half a
					// text height.
					length = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(m_Rcd.Staff);
					textStyle  = "2.5x2.5";
					textHeight = 2.5f;
					width = 0.5f * textHeight * length * m_Scale; 
					pt = new PointF(16.5f * m_Scale - 0.5f * width, -137.5f * m_Scale);
					m_Drawing.AddText(layer, (int)DxfAlignEnum.LeftBottom, m_Rcd.Staff, textHeight, pt, textStyle);
				}

				if (m_Rcd.JobTitle != string.Empty)
				{
					textStyle  = "3x3";
					textHeight = 3;
					pt = new PointF(46 * m_Scale, -133.5f * m_Scale);
					m_Drawing.AddText(layer, m_Rcd.JobTitle, textHeight, pt, textStyle);
				}
				
				if (m_DrawingTitle != string.Empty)
				{
					textStyle  = "3x3";
					textHeight = 3;
					pt = new PointF(117 * m_Scale, -133.5f * m_Scale);
					m_Drawing.AddText(layer, m_DrawingTitle, textHeight, pt, textStyle);
				}

				if (m_DrawingNumber != string.Empty)
				{
					textStyle  = "3x3";
					textHeight = 3;
					// The drawing number is centred on x = 192.5 paper units in the number box
					// using the same byte-based width estimate.
					length = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(m_DrawingNumber);
					width = 0.5f * textHeight * length * m_Scale; 
					pt = new PointF(192.5f * m_Scale - 0.5f * width, -133.5f * m_Scale);
					m_Drawing.AddText(layer, m_DrawingNumber, textHeight, pt, textStyle);
				}

				if (true)
				{
					// Scale label, e.g. scale 50 gives "1/50", 4 bytes; width = 0.5 × 3 × 4 × 50 =
					// 300, so x = 33 × 50 − 150 = 1500.
					text = "1/" + m_Scale.ToString();
					length = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
					textStyle  = "3x3";
					textHeight = 3;
					width = 0.5f * textHeight * length * m_Scale; 
					pt = new PointF(33 * m_Scale - 0.5f * width , - 133.5f * m_Scale);
					m_Drawing.AddText(layer, (int)DxfAlignEnum.LeftBottom, text, textHeight, pt, textStyle);
				}

				if (true)
				{
					// Today's date is centred on x = 11 paper units in the creation-date box.
					text = DateTime.Today.ToString("yyyy/MM/dd");
					length = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
					textStyle  = "3x3";
					textHeight = 3;
					width = 0.5f * textHeight * length * m_Scale; 
					pt = new PointF(11 * m_Scale - 0.5f * width , -130 * m_Scale);
					m_Drawing.AddText(layer, (int)DxfAlignEnum.LeftBottom, text, textHeight, pt, textStyle);
				}
			}
			catch (Exception ex)
			{
				// The method name is appended to the message so the caller can tell which step
				// failed.
				throw new System.ApplicationException(ex.Message + "(" + m_ClassName + ".DrawInfo)");
			}
		}

		/// <summary>
		/// 部材リスト描画
		/// </summary>
		private void DrawMemberList()
		{
			try
			{
				string layer = DxfLayerEnum.TEXT.ToString();
				// One list per member kind holds the distinct codes found on this elevation;
				// Contains keeps each code once even when many members share a section.
				List<string> lstColumn = new List<string>();
				List<string> lstBeam   = new List<string>();
				List<string> lstWall   = new List<string>();

				// 柱
				List<PointObject> columns = m_Rcd.GetColumns(m_Dp, m_BaseLine);
				for (int i=0; i<columns.Count; i++)
				{
					PointObject po = columns[i];
					SecColumn sCol = m_Rcd.GetSecColumn(po);
					if (sCol != null)
					{
						// Column and beam codes join floor and name, e.g. floor "2" and name "C1"
						// give "2C1". Walls use the name alone.
						string code = sCol.Floor + sCol.Name;
						if (!lstColumn.Contains(code)) lstColumn.Add(code);
					}
                }

				// 梁
				List<LineObject> beams = m_Rcd.GetBeams(m_Dp, m_BaseLine, false);
				for (int i=0; i<beams.Count; i++)
				{
					LineObject lo = beams[i];
					SecBeam sBeam = m_Rcd.GetSecBeam(lo);
					if (sBeam != null)
					{
						string code = sBeam.Floor + sBeam.Name;
						if (!lstBeam.Contains(code)) lstBeam.Add(code);
					} 
				}

				// 壁
				List<LineObject> walls = m_Rcd.GetWalls(m_Dp, m_BaseLine, 500.0f);
				for (int i=0; i<walls.Count; i++)
				{
					LineObject lo = walls[i];
					SecWall sWall = m_Rcd.GetSecWall(lo);
					if (sWall != null)
					{
						if (!lstWall.Contains(sWall.Name)) lstWall.Add(sWall.Name);
					}
				}

				// Sorting gives a stable reading order of codes within each kind; columns are
				// listed first, then beams, then walls.
				lstColumn.Sort();
				lstBeam.Sort();
				lstWall.Sort();

				// The list starts at paper position (120, 133) and moves down one row of 3.5 paper
				// units for every line written.
				float x = 120 * m_Scale;
				float y = 133 * m_Scale;
				float pitch = 3.5f * m_Scale;
				
				// 柱
				for (int i=0; i<lstColumn.Count; i++)
				{
					// The section is looked up again by the same floor-plus-name code that was
					// built above, so it matches a section whose code was collected.
					SecColumn sc = m_Rcd.SecColumns.Find(delegate(SecColumn c){ return c.Floor + c.Name == lstColumn[i];});
					int length = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(lstColumn[i]);
					// Blank padding as wide as the code, one space per Shift_JIS byte, so
					// continuation rows line up under the first row's spec text.
					string offset = new string(' ', length);
					string text = lstColumn[i] + sc.GetSpec(true);
					PointF pt = new PointF(x, y);
					m_Drawing.AddText(layer, text, m_TextHeight, pt, m_TextStyle);
					text = offset + sc.GetSpec(false);
					// A second row with the other spec is written only when the column's bar
					// arrangement differs between the two specs; otherwise one row is enough.
					if (!sc.IsSameBarArrangement)
					{
						y -= pitch;
						pt = new PointF(x, y);
						m_Drawing.AddText(layer, text, m_TextHeight, pt, m_TextStyle);
					}
					y -= pitch;
				}

				// 梁
				for (int i=0; i<lstBeam.Count; i++)
				{
					SecBeam sb = m_Rcd.SecBeams.Find(delegate(SecBeam b){ return b.Floor + b.Name == lstBeam[i];});
					int length = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(lstBeam[i]);
					string offset = new string(' ', length);
					string text = lstBeam[i] + sb.GetSpec("START");
					PointF pt = new PointF(x, y);
					m_Drawing.AddText(layer, text, m_TextHeight, pt, m_TextStyle);
					// The beam's section text decides the row count: START is always written,
					// CENTER is added only for type 3, and END is added for types 2 and 3. Type 1
					// gives one row, type 2 two rows and type 3 three.
					if (sb.Section.IndexOf("３種配筋") != -1)
					{
						y -= pitch;
						pt = new PointF(x, y);
						text = offset + sb.GetSpec("CENTER");
						m_Drawing.AddText(layer, text, m_TextHeight, pt, m_TextStyle);
					}
					if (sb.Section.IndexOf("２種配筋") != -1 || sb.Section.IndexOf("３種配筋") != -1)
					{
						y -= pitch;
						pt = new PointF(x, y);
						text = offset + sb.GetSpec("END");
						m_Drawing.AddText(layer, text, m_TextHeight, pt, m_TextStyle);
					}
					y -= pitch;
				}

				// 壁
				for (int i=0; i<lstWall.Count; i++)
				{
					SecWall sw = m_Rcd.SecWalls.Find(delegate(SecWall w){ return w.Name == lstWall[i];});
					int length = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(lstWall[i]);
					string offset = new string(' ', length);
					string text = lstWall[i] + "：" + sw.GetSpec(true, true, "MIDDLE");
					PointF pt = new PointF(x, y);
                    // A wall that is not single also gets the other spec after a slash, on both of
                    // its two rows.
                    if (!sw.IsSingle) text += "/" + sw.GetSpec(true, false, "MIDDLE");
					m_Drawing.AddText(layer, text, m_TextHeight, pt, m_TextStyle);

					y -= pitch;
					pt = new PointF(x, y);
					text = offset + "：" + sw.GetSpec(false, true, "MIDDLE");
                    if (!sw.IsSingle) text += "/" + sw.GetSpec(false, false, "MIDDLE");
					m_Drawing.AddText(layer, text, m_TextHeight, pt, m_TextStyle);
					y -= pitch;
				}
			}
			catch (Exception ex)
			{
				// This handler reports the method as "DrawList".
				throw new System.ApplicationException(ex.Message + "(" + m_ClassName + ".DrawList)");
			}
		}

		/// <summary>
		/// 構面線の描画
		/// </summary>
		/// <param name="da"></param>
		private void DrawBaseLine(DrawingArea da)
		{
			try
			{
				string baseLineLayer = DxfLayerEnum.BASELINE.ToString();
				string textLayer = DxfLayerEnum.TEXT.ToString();
				string dimLayer  = DxfLayerEnum.DIMENSION.ToString();
									  
				string solidLinetype  = LineTypeEnum.CONTINUOUS.ToString();
				string dash2Linetype  = LineTypeEnum.DASH2.ToString();

				PointF startPoint = PointF.Empty, endPoint = PointF.Empty;
				PointF textPoint = PointF.Empty;
				
				string text = string.Empty;
				float offset = 0.0f;

				// Bubble radius comes from the model using the scale and text height, so the
				// bubbles grow with the lettering.
				float circleRadius = m_Rcd.GetCircleRadiusOfBaseLine(m_Dp, m_Scale, m_TextHeight);

				List<LineObject> bLines = GetBaseLines();
				// dimList gathers the plan position of each drawn grid line for the span
				// dimensions. levelList gathers the shifted floor levels for the height
				// dimensions.
				List<float> dimList = new List<float>();
				List<float> levelList = new List<float>();

				#region 構面通り心線
				for (int i=0; i<bLines.Count; i++)
				{
					LineObject baseLine = bLines[i];

					if (baseLine.Name != string.Empty)
					{
						bool draw = false;
						// A grid line is drawn only when its position lies between the area's
						// first and last grid lines, inclusive: horizontal lines are compared by Y
						// and vertical lines by X.
						if (baseLine.IsHorizontal)
						{
							if (da.StartBaseLine.Sy <= baseLine.Sy && baseLine.Sy <= da.EndBaseLine.Sy) draw = true;
						}
						else
						{
							if (da.StartBaseLine.Sx <= baseLine.Sx && baseLine.Sx <= da.EndBaseLine.Sx) draw = true;
						}

						if (draw)
						{
							// The line runs from ExtRatio × scale below the area start to the area
							// height plus the same amount, so it overhangs at the bottom.
							float sy = da.Sy - m_ExtRatio * m_Scale;
							float dy = da.Ey - da.Sy + m_ExtRatio * m_Scale;
						
							if (m_Direction == "南")
							{
								// South view: the plan X position is measured from the area's left
								// edge Sx, so x increases left to right.
								startPoint = new PointF(m_Origin.X - da.Sx + baseLine.Start.X, m_Origin.Y + sy);
								endPoint   = new PointF(m_Origin.X - da.Sx + baseLine.End.X,   m_Origin.Y + dy);
								dimList.Add(baseLine.Start.X);
							}
							else if (m_Direction == "北")
							{
								// North view: the plan X position is mirrored from the area's
								// right edge Ex, so the order of grid lines is reversed.
								startPoint = new PointF(m_Origin.X + da.Ex - baseLine.Start.X, m_Origin.Y + sy);
								endPoint   = new PointF(m_Origin.X + da.Ex - baseLine.End.X,   m_Origin.Y + dy);
								dimList.Add(baseLine.Start.X);
							}
							else if (m_Direction == "東")
							{
								// East view uses the plan Y position in place of X, with the same
								// left-edge offset as south.
								startPoint = new PointF(m_Origin.X - da.Sx + baseLine.Start.Y, m_Origin.Y + sy);
								endPoint   = new PointF(m_Origin.X - da.Sx + baseLine.End.Y  , m_Origin.Y + dy);
								dimList.Add(baseLine.Start.Y);
							}
							else if (m_Direction == "西")
							{
								// West view mirrors the plan Y position from Ex, in the same way
								// as the north view.
								startPoint = new PointF(m_Origin.X + da.Ex - baseLine.Start.Y, m_Origin.Y + sy);
								endPoint   = new PointF(m_Origin.X + da.Ex - baseLine.End.Y  , m_Origin.Y + dy);
								dimList.Add(baseLine.Start.Y);
							}

							// 構面線                      
							m_Drawing.AddLine(baseLineLayer, dash2Linetype, startPoint, endPoint);

							// 構面名
							if (baseLine.Name != string.Empty)
							{
								// The bubble's centre sits one radius below the line start, so the
								// circle touches the bottom end of the grid line.
								PointF centerPoint = new PointF(startPoint.X, startPoint.Y - circleRadius);
								m_Drawing.AddCircle(baseLineLayer, solidLinetype, centerPoint, circleRadius);
								text   = baseLine.Name;
								offset = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
								// The name is centred in the bubble: shifted left by half its
								// estimated width and down by half the text height.
								textPoint = new PointF(centerPoint.X - offset / 2, centerPoint.Y - m_TextHeight * m_Scale / 2);
								m_Drawing.AddText(textLayer, text, m_TextHeight, textPoint, m_TextStyle);
							}
						}
					}
				}
				#endregion

				#region 階レベル
				if (m_Rcd.FloorList != null && m_Rcd.FloorList.Count > 0)
				{
					// ofs is the lowest floor level clamped to at most 0, e.g. a first floor at
					// −1500 gives ofs = −1500 and raises every level by 1500. A first floor at
					// +300 gives ofs = 0.
					float ofs = m_Rcd.FloorList[0].Level;
					if (ofs > 0) ofs = 0;
					// When no floor is at level 0, a separate ground-level line is drawn at height
					// −ofs. It starts further left, at 8 × ExtRatio instead of 6 ×, than the floor
					// lines.
					if (m_Rcd.FloorList.Find(delegate(Floor f){return f.Level == 0;}) == null)
					{
						startPoint = new PointF(m_Origin.X + da.Sx - 8 * m_ExtRatio * m_Scale, m_Origin.Y - da.Sy - ofs);
						endPoint   = new PointF(m_Origin.X + da.Ex + m_DimensionPitch * m_Scale, m_Origin.Y - da.Sy - ofs);
						m_Drawing.AddLine(baseLineLayer, dash2Linetype, startPoint, endPoint);
						text   = "▽GL";
						textPoint = startPoint;
						m_Drawing.AddText(textLayer, text, m_TextHeight, textPoint, m_TextStyle);
						levelList.Add(-ofs);
					}
					
					for (int i=0; i<m_Rcd.FloorList.Count; i++)
					{
						Floor floor = m_Rcd.FloorList[i];
						float level	 = floor.Level;
						startPoint = new PointF(m_Origin.X + da.Sx - 6 * m_ExtRatio * m_Scale, m_Origin.Y - da.Sy + level - ofs);
						endPoint   = new PointF(m_Origin.X + da.Ex + m_DimensionPitch * m_Scale, m_Origin.Y - da.Sy + level - ofs);
						m_Drawing.AddLine(baseLineLayer, dash2Linetype, startPoint, endPoint);
						// A floor at level 0 is labelled as ground level; others get "▽" plus the
						// floor name plus the model's floor suffix.
						if (level == 0) text = "▽GL";
						else text = "▽" + floor.Name + m_Rcd.FloorName;
						textPoint = startPoint;
						m_Drawing.AddText(textLayer, text, m_TextHeight, textPoint, m_TextStyle);
						// Duplicate shifted levels are skipped, so the ground line added above and
						// a floor at the same height give one entry.
						if (!levelList.Contains(level - ofs))
							levelList.Add(level - ofs);
					}
				}
				#endregion

				#region 寸法線
				// Both lists must be sorted so that each dimension spans two neighbours. E.g. grid
				// positions 0, 6000, 12000 give spans "6000" and "6000".
				dimList.Sort();
				levelList.Sort();
				// With the pitch of 6 set in the constructor, dimensions are offset 8 and their
				// extension lines are 6 long.
				m_Drawing.DimensionOffset    = m_DimensionPitch + 2;
				m_Drawing.DimensionExtLength = m_DimensionPitch;

				// 構面間
				for (int i=0; i<dimList.Count-1; i++)
				{
					float ds = dimList[i];
					float de = dimList[i+1];
					
					if (m_Direction == "北")
					{
						startPoint = new PointF(m_Origin.X + da.Ex - ds, m_Origin.Y);
						endPoint   = new PointF(m_Origin.X + da.Ex - de, m_Origin.Y);
						// The text is the plan distance between neighbours in the "0.#" format,
						// e.g. 2750.5 prints as "2750.5" and 6000 as "6000". The points use the
						// same mirroring as the grid lines.
						text       = (de - ds).ToString("0.#");
					}
					else if (m_Direction == "南")
					{
						startPoint = new PointF(m_Origin.X - da.Sx + ds, m_Origin.Y);
						endPoint   = new PointF(m_Origin.X - da.Sx + de, m_Origin.Y);
						text       = (de - ds).ToString("0.#");
					}
					else if (m_Direction == "東")
					{
						startPoint = new PointF(m_Origin.X - da.Sx + ds, m_Origin.Y);
						endPoint   = new PointF(m_Origin.X - da.Sx + de, m_Origin.Y);
						text       = (de - ds).ToString("0.#");
					}
					else if (m_Direction == "西")
					{
						startPoint = new PointF(m_Origin.X + da.Ex - ds, m_Origin.Y);
						endPoint   = new PointF(m_Origin.X + da.Ex - de, m_Origin.Y);
						text       = (de - ds).ToString("0.#");
					}

					DimensionSideEnum dimSide	= DimensionSideEnum.TOP;
					DimensionTextLocationEnum	locate	= DimensionTextLocationEnum.ALIGNED_OUTSIDE;
					m_Drawing.AddDimension(dimLayer, dimSide, 1.0f, startPoint, endPoint, text, m_TextStyle, m_DimensionTextHeight, locate);
				}

				// 階高
				for (int i=0; i<levelList.Count-1; i++)
				{
					float ds = levelList[i];
					float de = levelList[i+1];

					// Floor-height dimensions sit on the area's left edge, between consecutive
					// shifted levels, e.g. levels 0, 3500 and 7000 give "3500" twice.
					startPoint = new PointF(m_Origin.X - da.Sx, m_Origin.Y - da.Sy + ds);
					endPoint   = new PointF(m_Origin.X - da.Sx, m_Origin.Y - da.Sy + de);
					text       = (de - ds).ToString("0.#");

					DimensionSideEnum dimSide	= DimensionSideEnum.LEFT; 
					DimensionTextLocationEnum	locate	= DimensionTextLocationEnum.ALIGNED_OUTSIDE;
					m_Drawing.AddDimension(dimLayer, dimSide, 1.0f, startPoint, endPoint, text, m_TextStyle, m_DimensionTextHeight, locate);
				}
				#endregion
			}
			catch (Exception ex)
			{
				throw new System.ApplicationException(ex.Message + "(" + m_ClassName + ".DrawBaseLine)");
			}
		}

		/// <summary>
		/// RC柱描画
		/// </summary>
		/// <param name="da"></param>
		/// <param name="drawBar"></param>
		/// <param name="drawCode"></param>
		private void DrawColumn(DrawingArea da, bool drawBar, bool drawCode)
		{
			try
			{
				string layer		= DxfLayerEnum.COLUMN.ToString();
				string solidLinetype	= LineTypeEnum.CONTINUOUS.ToString();
				string dashLinetype		= LineTypeEnum.DASH.ToString();

				// North and south views show the plan X extent of members; east and west show the
				// Y extent. The geometry helpers receive this flag.
				bool horizDirection = m_Direction == "北" || m_Direction == "南";

				// The same column query as in DrawMemberList, so every listed column section is
				// drawn here.
				List<PointObject> columns = m_Rcd.GetColumns(m_Dp, m_BaseLine);
				for (int i=0; i<columns.Count; i++)
				{
					PointObject column = columns[i];

					SecColumn sc = m_Rcd.GetSecColumn(column);
					if (sc != null)
					{
						#region 柱形状描画
						// ハンチ描画判定
						float tZ = 0, bZ = 0;
						if (column.Info.ContainsKey("SZ"))
						{
							tZ = Convert.ToSingle(column.Info["SZ"]);
							bZ = Convert.ToSingle(column.Info["EZ"]);
						}

						// The section counts as one uniform size only when all four added widths
						// in the column's info are 0. Any non-zero value also draws the dashed
						// outline.
						bool sameSize = true;
						if (column.Info.ContainsKey("AddNorth"))
						{
							float an = Convert.ToSingle(column.Info["AddNorth"]);
							float ae = Convert.ToSingle(column.Info["AddEast"]);
							float @as = Convert.ToSingle(column.Info["AddSouth"]);
							float aw = Convert.ToSingle(column.Info["AddWest"]);
							sameSize = (an == 0 && ae == 0 && @as == 0 && aw == 0);
						}

						SizeF sw = SizeF.Empty;
						SizeF sm = SizeF.Empty;
						// The true argument selects the outline drawn solid; false, used below,
						// selects the dashed one.
						PointF[] pts = sc.GetElevationPoints(column, sw, sm, horizDirection, true);
						for (int j=0; j<pts.Length; j++)
						{
							// Shape points are relative to the model; subtracting the area's start
							// corner and adding the origin places them on the sheet.
							pts[j] = new PointF(m_Origin.X - da.Sx +  pts[j].X, m_Origin.Y - da.Sy + pts[j].Y);
						}
						m_Drawing.AddPolygon(layer, solidLinetype, pts);

						if (!sameSize)
						{
							// ハンチがある場合、はつり部分を破線で描く
							pts = sc.GetElevationPoints(column, sw, sm, horizDirection, false);
							for (int j=0; j<pts.Length; j++)
							{
								pts[j] = new PointF(m_Origin.X - da.Sx +  pts[j].X, m_Origin.Y - da.Sy + pts[j].Y);
							}
							m_Drawing.AddPolygon(layer, dashLinetype, pts);
						}
						#endregion
					
						#region 主筋描画
						if (drawBar)
						{
							string barLayer		= DxfLayerEnum.COLUMN_BAR.ToString();
							string fineLinetype	= LineTypeEnum.CONTINUOUS_FINE.ToString();
							// br, taken from the column's "EZ" info value, is the height bars are
							// clipped to below.
							float br = Convert.ToSingle(column.Info["EZ"]);
						
							// The column joined to this one bounds the X or Y range used when
							// clipping bars. Without one both ends stay 0 and no clipping is done.
							PointObject jointCol = m_Rcd.GetColumnJointColumn(m_Dp, column, false);
							float columnStart = 0, columnEnd = 0;
							if (jointCol != null)
							{
								// North and south views take the X extent of the joint column;
								// east and west views take its Y extent.
								if (horizDirection)
								{
									columnStart = jointCol.X - jointCol.Size.Width  / 2;
									columnEnd   = jointCol.X + jointCol.Size.Width  / 2;
								}
								else
								{
									columnStart = jointCol.Y - jointCol.Size.Height  / 2;
									columnEnd   = jointCol.Y + jointCol.Size.Height / 2;
								}
							}

							List<LineObject[]> bars = sc.GetElevationBars(column, horizDirection);
							for (int j=0; j<bars.Count; j++)
							{
								if (columnStart != 0 || columnEnd != 0)
								{
									for (int k=0; k<bars[j].Length; k++)
									{
										LineObject l = bars[j][k];
										if (l.IsVertical && l.Ex < columnStart || l.Ex > columnEnd)
										{
											// A bar end above br is pulled down to br; this
											// changes the LineObject inside the list returned by
											// GetElevationBars.
											if (l.Ey > br) l.End = new PointF(l.Ex, br);
										}
									}
								}

								float width = bars[j][0].Width;
								// The width of a group's first bar is passed for the whole group;
								// the model turns each group into straight lines and arcs.
								ArrayList arList = m_Rcd.GetBarObject(bars[j], width);
								for (int k=0; k<arList.Count; k++)
								{
									LineObject lo = arList[k] as LineObject;
									if (lo != null)
									{
										PointF s = new PointF(m_Origin.X - da.Sx + lo.Sx, m_Origin.Y - da.Sy + lo.Sy);
										PointF e = new PointF(m_Origin.X - da.Sx + lo.Ex, m_Origin.Y - da.Sy + lo.Ey);
										m_Drawing.AddLine(barLayer, fineLinetype, s, e);
									}
									else
									{
										// Any entry that is not a LineObject is handled as an
										// ArcObject.
										ArcObject ao = arList[k] as ArcObject;
										PointF c = new PointF(m_Origin.X - da.Sx + ao.Cx, m_Origin.Y - da.Sy + ao.Cy);
										m_Drawing.AddArc(barLayer, fineLinetype, c, ao.Radius, ao.StartAngle, ao.EndAngle);
									}
								}
							}
						}
						#endregion

						#region 柱符号描画
						// 柱符号描画
						if (drawCode)
						{
							string text   = sc.Floor + sc.Name;
							float offset = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
							// pts holds the last outline drawn (the dashed one when sizes differ),
							// so the code is centred on that polygon.
							PolygonObject po = new PolygonObject(pts);
							// The code is rotated 90 degrees and centred along the column, so the
							// offsets to X and Y are swapped compared with the horizontal labels.
							PointF textPoint = new PointF(po.Cx + m_TextHeight * m_Scale / 2, po.Cy - offset / 2);
							m_Drawing.AddText(layer, text, m_TextHeight, textPoint, m_TextStyle, 90);
					}
						#endregion
					}
				}
			}
			catch (Exception ex)
			{
				throw new System.ApplicationException(ex.Message + "(" + m_ClassName + ".DrawColumn)");
			}
		}

		/// <summary>
		/// RC梁描画
		/// </summary>
		/// <param name="da"></param>
		/// <param name="drawBar"></param>
		/// <param name="drawCode"></param>
		private void DrawBeam(DrawingArea da, bool drawBar, bool drawCode)
		{
			try
			{
				string layer		= DxfLayerEnum.BEAM.ToString();
				string solidLinetype	= LineTypeEnum.CONTINUOUS.ToString();
				string dashLinetype		= LineTypeEnum.DASH.ToString();

				bool horizDirection = m_Direction == "北" || m_Direction == "南";

				// The same beam query as in DrawMemberList keeps the list and the drawing in step.
				List<LineObject> beams = m_Rcd.GetBeams(m_Dp, m_BaseLine, false);
				for (int i=0; i<beams.Count; i++)
				{
					LineObject beam = beams[i];
					SecBeam sb = m_Rcd.GetSecBeam(beam);
					if (sb != null)
					{
						#region 梁形状描画
						// ハンチ描画判定
						if (beam.Info.ContainsKey("SZ"))
						{
							float tZ = Convert.ToSingle(beam.Info["SZ"]);
							float bZ = Convert.ToSingle(beam.Info["EZ"]);
						}

						bool sameSize = true;
						// Any non-zero added width on the top, right, bottom or left side also
						// draws the outline returned for false as a dashed polygon.
						if (beam.Info.ContainsKey("AddTop"))
						{
							float at = Convert.ToSingle(beam.Info["AddTop"]);
							float ar = Convert.ToSingle(beam.Info["AddRight"]);
							float ab = Convert.ToSingle(beam.Info["AddBottom"]);
							float al = Convert.ToSingle(beam.Info["AddLeft"]);
							sameSize = (at == 0 && ar == 0 && ab == 0 && al == 0);
						}
						PointF[] pts = sb.GetSidePoints(beam, horizDirection, true);
						for (int j=0; j<pts.Length; j++)
						{
							pts[j] = new PointF(m_Origin.X - da.Sx + pts[j].X, m_Origin.Y - da.Sy + pts[j].Y);
						}
						m_Drawing.AddPolygon(layer, solidLinetype, pts);

						if (!sameSize)
						{
							// ハンチがある場合、はつり部分を破線で描く
							pts = sb.GetSidePoints(beam, horizDirection, false);
							for (int j=0; j<pts.Length; j++)
							{
								pts[j] = new PointF(m_Origin.X - da.Sx + pts[j].X, m_Origin.Y - da.Sy + pts[j].Y);
							}
							m_Drawing.AddPolygon(layer, dashLinetype, pts);
						}
						#endregion

						#region 主筋描画
						if (drawBar)
						{
							string barLayer		= DxfLayerEnum.BEAM_BAR.ToString();
							string fineLinetype	= LineTypeEnum.CONTINUOUS_FINE.ToString();

							List<LineObject[]> bars = sb.GetElevationBars(beam);
							for (int j=0; j<bars.Count; j++)
							{
								// Empty groups are skipped, because the first bar's width is read
								// from index 0.
								if (bars[j].Length > 0)
								{
									float width = bars[j][0].Width;
									ArrayList arList = m_Rcd.GetBarObject(bars[j], width);
									for (int k=0; k<arList.Count; k++)
									{
										LineObject lo = arList[k] as LineObject;
										if (lo != null)
										{
											PointF s = new PointF(m_Origin.X - da.Sx + lo.Sx, m_Origin.Y - da.Sy + lo.Sy);
											PointF e = new PointF(m_Origin.X - da.Sx + lo.Ex, m_Origin.Y - da.Sy + lo.Ey);
											m_Drawing.AddLine(barLayer, fineLinetype, s, e);
										}
										else
										{
											ArcObject ao = arList[k] as ArcObject;
											PointF c = new PointF(m_Origin.X - da.Sx + ao.Cx, m_Origin.Y - da.Sy + ao.Cy);
											m_Drawing.AddArc(barLayer, fineLinetype, c, ao.Radius, ao.StartAngle, ao.EndAngle);
										}
									} 
								}
							}
						}
						#endregion

						#region 梁符号描画
						// 梁符号描画
						if (drawCode)
						{
							string text = sb.Floor + sb.Name;
							float offset = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
							// The beam code is centred horizontally and vertically on the last
							// outline drawn.
							PolygonObject po = new PolygonObject(pts);
							PointF textPoint  = new PointF(po.Cx - offset / 2, po.Cy - m_TextHeight * m_Scale / 2);
							m_Drawing.AddText(layer, text, m_TextHeight, textPoint, m_TextStyle);
						}
						#endregion
					}
				}
			}
			catch (Exception ex)
			{
				throw new System.ApplicationException(ex.Message + "(" + m_ClassName + ".DrawBeam)");
			}
		}

		/// <summary>
		/// RC壁描画
		/// </summary>
		/// <param name="da"></param>
		/// <param name="drawBar"></param>
		/// <param name="drawCode"></param>
		private void DrawWall(DrawingArea da, bool drawBar, bool drawCode)
		{
			try
			{
				string layer = DxfLayerEnum.WALL.ToString();
				string solidLinetype		= LineTypeEnum.CONTINUOUS.ToString();

				// The same wall query as in DrawMemberList.
				List<LineObject> walls = m_Rcd.GetWalls(m_Dp, m_BaseLine, 500.0f);
				bool horz =	m_Direction == "北" || m_Direction == "南";

				for (int i=0; i<walls.Count; i++)
				{
					LineObject wall = walls[i];

					SecWall sw = m_Rcd.GetSecWall(wall);
					if (sw != null)
					{
                        #region 壁開口描画
                        // The wall's front outline comes first, then each opening polygon is drawn
                        // over it with the same offset.
                        PointF[] pts = sw.GetFrontPoints(wall, horz);
                        for (int j=0; j<pts.Length; j++)
						{
							pts[j] = new PointF(m_Origin.X - da.Sx + pts[j].X, m_Origin.Y - da.Sy + pts[j].Y);
						}
						m_Drawing.AddPolygon(layer, solidLinetype, pts);
                        List<PointF[]> opens = sw.GetOpenPoints(wall, horz);
                        for(int j=0;j<opens.Count;j++)
						{
							PointF[] pts2 = opens[j];
							for (int k=0; k<pts2.Length; k++)
							{
								// Each opening array is rewritten in place before it is drawn.
								pts2[k] = new PointF(m_Origin.X - da.Sx + pts2[k].X, m_Origin.Y - da.Sy + pts2[k].Y);
							}
							m_Drawing.AddPolygon(layer, solidLinetype, pts2);
						}
                        #endregion

                        #region 配筋
                        if (drawBar)
                        {
							string barLayer = DxfLayerEnum.WALL_BAR.ToString();
							string fineLinetype	= LineTypeEnum.CONTINUOUS_FINE.ToString();

                            // 縦筋
                            List<LineObject> vertBars = sw.GetVerticalBar(wall, wall.LeftTopMarker, true);
                            for (int j = 0; j < vertBars.Count; j++)
                            {
                                LineObject l = vertBars[j];
								PointF s = new PointF(m_Origin.X - da.Sx + l.Sx, m_Origin.Y - da.Sy + l.Sy);
								PointF e = new PointF(m_Origin.X - da.Sx + l.Ex, m_Origin.Y - da.Sy + l.Ey);
								m_Drawing.AddLine(barLayer, fineLinetype, s, e);
                            }

                            // 横筋
                            List<LineObject> horzBars = sw.GetHorizontalBar(wall, wall.LeftTopMarker, true);
                            for (int j = 0; j < horzBars.Count; j++)
                            {
                                LineObject l = horzBars[j];
								PointF s = new PointF(m_Origin.X - da.Sx + l.Sx, m_Origin.Y - da.Sy + l.Sy);
								PointF e = new PointF(m_Origin.X - da.Sx + l.Ex, m_Origin.Y - da.Sy + l.Ey);
								m_Drawing.AddLine(barLayer, fineLinetype, s, e);
                            }

                            // Open Bar
                            List<LineObject> openBars = sw.GetOpenBar(wall);
                            for (int j = 0; j < openBars.Count; j++)
                            {
                                LineObject l = openBars[j];
								PointF  s = new PointF(m_Origin.X - da.Sx + l.Sx, m_Origin.Y - da.Sy + l.Sy);
								PointF e = new PointF(m_Origin.X - da.Sx + l.Ex, m_Origin.Y - da.Sy + l.Ey);
								m_Drawing.AddLine(barLayer, fineLinetype, s, e);
                            }
                        }
                        #endregion

                        #region 壁符号描画
                        // 壁符号描画
                        if (drawCode)
                        {        
	                        float offset  = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(sw.Name);
							// The wall name is centred on the front outline, not on an opening.
							PolygonObject po = new PolygonObject(pts);
							PointF textPoint  = new PointF(po.Cx - offset / 2, po.Cy - m_TextHeight * m_Scale / 2);
							m_Drawing.AddText(layer, sw.Name, m_TextHeight, textPoint, m_TextStyle);
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
				throw new System.ApplicationException(ex.Message + "(" + m_ClassName + ".DrawWall)");
            }
        }

        /// <summary>
        /// RC基礎描画
        /// </summary>
        /// <param name="da">da</param>
        /// <param name="drawBar">drawBar</param>
        /// <param name="drawCode">drawCode</param>
        private void DrawFooting(DrawingArea da, bool drawBar, bool drawCode)
        {
            try
            {
				string layer		= DxfLayerEnum.FOOTING.ToString();
				string solidLinetype	= LineTypeEnum.CONTINUOUS.ToString();

				List<PolygonObject> footings = m_Rcd.GetFootings(m_Dp, m_BaseLine);
				for (int i=0; i<footings.Count; i++)
				{
					PolygonObject footing = footings[i];

					SecFooting sf = m_Rcd.GetSecFooting(footing);
					if (sf != null)
					{
						bool horz =	m_Direction == "北" || m_Direction == "南";

						// sp is the footing's plan centroid along the view axis (Gx for north or
						// south, Gy for east or west), paired with the bottom level taken from the
						// footing's info.
						float be = Convert.ToSingle(footing.Info["BottomLevel"]);
						float ro = Convert.ToSingle(footing.Info["Rotate"]);
						PointF sp = new PointF(footing.Gx, be);
						if (!horz) sp = new PointF(footing.Gy, be);

						PointF[] pts = null;
						// Each supported shape name (rectangle, tapered rectangle, right triangle,
						// equilateral triangle, octagon) builds its own outline. For any other
						// name pts stays null and no outline is drawn.
						if (sf.Shape == "矩形")
						{
							float dx = sf.Size.Dx;
							float dy = sf.Size.Dy;
							float dd = sf.Size.Depth;
							
							// A rotation between 45 and 135 or between 225 and 315 degrees (bounds
							// excluded) turns the footing about a quarter turn. The two plan sizes
							// are then swapped, e.g. ro = 90 swaps while ro = 45 or 180 does not.
							if (45 < ro && ro < 135 || 225 < ro && ro < 315)
							{
								pts = SecFooting.GetRectPoints(sp, dy, dx, dd, horz);
							}
							else
							{
								pts = SecFooting.GetRectPoints(sp, dx, dy, dd, horz);
							}
						}
						else if (sf.Shape == "矩形(ﾃｰﾊﾟｰ)")
						{
							float dx = sf.Size.Dx;
							float dy = sf.Size.Dy;
							float dtx= sf.Size.Tx;
							float dty= sf.Size.Ty;
							float dh1= sf.Size.H1;
							float dh2= sf.Size.H2;
							
							if (45 < ro && ro < 135 || 225 < ro && ro < 315)
							{
								pts = SecFooting.GetTaperedRectPoints(sp, dy, dx, dty, dtx, dh1, dh2, horz);
							}
							else
							{
								pts = SecFooting.GetTaperedRectPoints(sp, dx, dy, dtx, dty, dh1, dh2, horz);
							}
						}
						else if (sf.Shape == "直角三角形")
						{
							float dx = sf.Size.Dx;
							float dy = sf.Size.Dy;
							float dd = sf.Size.Depth;
							
							if (45 < ro && ro < 135 || 225 < ro && ro < 315)
							{
								pts = SecFooting.GetTrianglePoints(sp, dy, dx, dd, horz);
							}
							else
							{
								pts = SecFooting.GetTrianglePoints(sp, dx, dy, dd, horz);
							}
						}
						else if (sf.Shape == "正三角形")
						{ 
							float db = sf.Size.Dbase;
							float dc = sf.Size.Chamfer;
							float dd = sf.Size.Depth;
							// The equilateral triangle is built from its base and chamfer with no
							// size swap, so rotation does not change its outline.
							pts = SecFooting.GetEquiTrianglePoints(sp, db, dc, dd, horz);
						}
						else if (sf.Shape == "八角形")
						{
							float dx = sf.Size.Dx;
							float dy = sf.Size.Dy;
							float dd = sf.Size.Depth;
							
							if (45 < ro && ro < 135 || 225 < ro && ro < 315)
							{
								pts = SecFooting.GetOctagonPoints(sp, dy, dx, dd, horz);
							}
							else
							{
								pts = SecFooting.GetOctagonPoints(sp, dx, dy, dd, horz);
							}
						}
 
						if (pts != null)
						{
							for (int j=0; j<pts.Length; j++)
							{
								pts[j] = new PointF(m_Origin.X - da.Sx + pts[j].X, m_Origin.Y - da.Sy + pts[j].Y); 
							}
							m_Drawing.AddPolygon(layer, solidLinetype, pts);
						}

						#region 配筋描画
						if (drawBar)
						{
							string  barLayer	   = DxfLayerEnum.FOOTING_BAR.ToString();
							string fineLinetype	= LineTypeEnum.CONTINUOUS_FINE.ToString();

							// ロテートを考慮してhorzの値を反転させる
							if (45 < ro && ro < 135 || 225 < ro && ro < 315) horz = !horz;
							// The bar view uses the flag flipped above, so bars are drawn from the
							// same side as the swapped outline.
							List<LineObject[]> bars = sf.GetElevationBars(sp, horz);
							for (int j=0; j<bars.Count; j++)
							{
								if (bars[j].Length > 0)
								{
									float width = bars[j][0].Width;
									ArrayList arList = m_Rcd.GetBarObject(bars[j], width);
									for (int k=0; k<arList.Count; k++)
									{
										LineObject lo = arList[k] as LineObject;
										if (lo != null)
										{
											PointF s = new PointF(m_Origin.X - da.Sx + lo.Sx, m_Origin.Y - da.Sy + lo.Sy);
											PointF e = new PointF(m_Origin.X - da.Sx + lo.Ex, m_Origin.Y - da.Sy + lo.Ey);
											m_Drawing.AddLine(barLayer, fineLinetype, s, e);
										}
										else
										{
											ArcObject ao = arList[k] as ArcObject;
											PointF c = new PointF(m_Origin.X - da.Sx + ao.Cx, m_Origin.Y - da.Sy + ao.Cy);
											m_Drawing.AddArc(barLayer, fineLinetype, c, ao.Radius, ao.StartAngle, ao.EndAngle);
										}
									}
								}
							}
						}
						#endregion

						#region 基礎符号描画
						// 基礎符号描画
						if (drawCode)
						{	  
							float offset  = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(sf.Name);
							// The footing name is centred on the outline just drawn.
							PolygonObject po = new PolygonObject(pts);
							PointF textPoint  = new PointF(po.Cx - offset / 2, po.Cy - m_TextHeight * m_Scale / 2);
							m_Drawing.AddText(layer, sf.Name, m_TextHeight, textPoint, m_TextStyle);
						}
						#endregion
					}
				}
			}
			catch (Exception ex)
			{
				throw new System.ApplicationException(ex.Message + "(" + m_ClassName + ".DrawFooting)");
			}
		}

		/// <summary>
		/// 選択された構面線を名前付きで取得する
		/// </summary>
		/// <returns></returns>
		private List<LineObject> GetBaseLines()
		{
			// Builds the grid lines for DrawBaseLine from the panel's grid lines, keeping only
			// named lines that cross the base line.
			List<LineObject> baseLines = new List<LineObject>();

			int count = m_Dp.BaseLines.Count;
			for (int i=0; i<count; i++)
			{
				LineObject lo = m_Dp.BaseLines[i];

				// Only named grid lines that cross the base line are returned. They are sorted by
				// LineSort, which sets the order of the bubbles.
				if (lo.HasCrossPoint(m_BaseLine))
				{
					if (lo.Name != string.Empty)
					{
						baseLines.Add(lo);
					}
				}
			}

			LineSort comp = new LineSort();
			// The order from LineSort decides the bubble order; dimension spans are sorted
			// separately in DrawBaseLine.
			baseLines.Sort(comp);

			return baseLines;
		}

	}
}
