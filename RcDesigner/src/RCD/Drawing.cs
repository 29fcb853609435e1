/*
 * Collects drawing entities in one Dxf object and writes them out together with a template file.
 * Each add method forwards a line, circle, arc, polyline, text or dimension to the collections of
 * that Dxf. WriteDxf reads the template into the same object and then writes the file. Scale,
 * DimensionStyle and DimensionUseText are passed to the Dxf both when they are set and inside
 * Clear. Clear builds a new Dxf, so these settings survive a Clear while every added entity is
 * dropped.
 */
using System;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// 図面のﾚｲﾔ
	/// </summary>
	public enum DxfLayerEnum
	{
		BORDER,
		TEXT,
		BASELINE,
		DIMENSION,
		COLUMN,
		COLUMN_BAR,
		BEAM,
		BEAM_BAR,
		WALL,
		WALL_BAR,
		SLAB,
		SLAB_BAR,
		FOOTING,
		FOOTING_BAR
	}

	/// <summary>
	/// 文字の配置(番号は MTEXT の付着点: 1=左上 … 9=右下)
	/// </summary>
	public enum DxfAlignEnum
	{
		/// <summary>
		/// 左下
		/// </summary>
		LeftBottom = 7
	}

	/// <summary>
	/// Drawing ｸﾗｽ(配筋図の作図用具)
	/// 図形を Dxf に溜め、WriteDxf で図枠ﾌｧｲﾙのﾍｯﾀﾞｰとﾃｰﾌﾞﾙに続けて書出す。
	/// 座標は図面座標(mm)、文字高さ・寸法の距離は用紙上の値(mm)で、縮尺を掛けて図面座標にする。
	/// </summary>
	public class Drawing
	{
		/// <summary>
		/// Clear creates this object in the constructor, so the setters that write through to m_Dxf
		/// can run right after construction.
		/// </summary>
		private Dxf m_Dxf = null;
		private CadEnum m_Cad = CadEnum.DXF;
		private float m_Scale = 1f;
		private string m_TextStyle = "Standard";
		private float m_TextHeight = 2.5f;
		private string m_DimensionStyle = "Standard";
		private float m_DimensionTextHeight = 2.5f;
		private bool m_DimensionUseText = false;
		private float m_DimensionExtLength = 0f;	//寸法線から測点側への補助線の長さ
		private float m_DimensionOffset = 0f;		//測点から寸法線までの距離

		public Drawing()
		{
			// Clear has to run here because the Scale, DimensionStyle and DimensionUseText setters
			// write into m_Dxf.
			Clear();
		}

		#region ﾌﾟﾛﾊﾟﾃｨ

		public CadEnum Cad
		{
			get { return m_Cad; }
			set { m_Cad = value; }
		}

		public float Scale
		{
			get { return m_Scale; }
			set
			{
				m_Scale = value;
				m_Dxf.Scale = value;
			}
		}

		public string TextStyle
		{
			get { return m_TextStyle; }
			set { m_TextStyle = value; }
		}

		public float TextHeight
		{
			get { return m_TextHeight; }
			set { m_TextHeight = value; }
		}

		public string DimensionStyle
		{
			get { return m_DimensionStyle; }
			set
			{
				m_DimensionStyle = value;
				m_Dxf.DimensionStyle = value;
			}
		}

		public float DimensionTextHeight
		{
			get { return m_DimensionTextHeight; }
			set { m_DimensionTextHeight = value; }
		}

		public bool DimensionUseText
		{
			get { return m_DimensionUseText; }
			set
			{
				m_DimensionUseText = value;
				m_Dxf.DimensionUseText = value;
			}
		}

		public float DimensionExtLength
		{
			get { return m_DimensionExtLength; }
			set { m_DimensionExtLength = value; }
		}

		public float DimensionOffset
		{
			get { return m_DimensionOffset; }
			set { m_DimensionOffset = value; }
		}

		#endregion

		#region ﾒｿｯﾄﾞ

		/// <summary>
		/// 作図した図形を全て消す
		/// </summary>
		public void Clear()
		{
			// The new Dxf drops every entity and dimension block added so far. The three
			// assignments after it carry over the current drawing options.
			m_Dxf = new Dxf();
			m_Dxf.Scale = m_Scale;
			m_Dxf.DimensionStyle = m_DimensionStyle;
			m_Dxf.DimensionUseText = m_DimensionUseText;
		}

		public void AddLine(string layer, string lineType, PointF p1, PointF p2)
		{
			m_Dxf.Entities.Lines.Add(layer, lineType, p1, p2);
		}

		public void AddCircle(string layer, string lineType, PointF center, float radius)
		{
			m_Dxf.Entities.Circles.Add(layer, lineType, (int)ColorEnum.Empty, center, radius);
		}

		public void AddCircle(string layer, string lineType, int color, PointF center, float radius)
		{
			m_Dxf.Entities.Circles.Add(layer, lineType, color, center, radius);
		}

		public void AddArc(string layer, string lineType, PointF center, float radius, float startAngle, float endAngle)
		{
			m_Dxf.Entities.Arcs.Add(layer, lineType, (int)ColorEnum.Empty, center, radius, startAngle, endAngle);
		}

		/// <summary>
		/// 多角形の外形を線分で描く
		/// </summary>
		public void AddPolygon(string layer, string lineType, PointF[] points)
		{
			// ColorEnum.Empty makes the private AddLine use the overload that takes no color, so
			// the outline lines get no explicit color.
			AddPolygon(layer, lineType, (int)ColorEnum.Empty, points, RectangleDiagonalEnum.None, string.Empty);
		}

		public void AddPolygon(string layer, string lineType, PointF[] points,
			RectangleDiagonalEnum diagonal, string diagonalLineType)
		{
			AddPolygon(layer, lineType, (int)ColorEnum.Empty, points, diagonal, diagonalLineType);
		}

		/// <summary>
		/// 多角形を描く。diagonal が Polyline なら外形を閉じたﾎﾟﾘﾗｲﾝ(線種 diagonalLineType)で、
		/// それ以外は外形を線分で描き、4角形には指定の対角線(線種 diagonalLineType)を加える。
		/// diagonalLineType が空なら lineType を使う。
		/// </summary>
		public void AddPolygon(string layer, string lineType, int color, PointF[] points,
			RectangleDiagonalEnum diagonal, string diagonalLineType)
		{
			// Only an exact empty string falls back to lineType.
			string dlt = (diagonalLineType == string.Empty) ? lineType : diagonalLineType;
			if (diagonal == RectangleDiagonalEnum.Polyline)
			{
				m_Dxf.Entities.Polylines.Add(layer, dlt, color, points);
				return;
			}
			for (int i = 0; i < points.Length; i++)
			{
				// The modulo wraps the last point back to the first, which closes the outline. A
				// one-point array gives a single zero-length line, and an empty array adds
				// nothing.
				PointF next = points[(i + 1) % points.Length];
				AddLine(layer, lineType, color, points[i], next);
			}
			// Only four-point shapes get diagonals. Every other shape stops here, with its outline
			// already drawn.
			if (points.Length != 4) return;

			// 右上がりの対角線を a、右下がりを b とする
			PointF[] a = { points[0], points[2] };
			PointF[] b = { points[1], points[3] };
			// Example: the points (0,0), (10,0), (10,5), (0,5) make a run from (0,0) to (10,5)
			// with slope 0.5 and b from (10,0) to (0,5) with slope -0.5, so no swap happens. If a
			// has the smaller slope, the pairs are swapped so that a holds the rising diagonal.
			if (GetSlope(a) < GetSlope(b))
			{
				a = new PointF[] { points[1], points[3] };
				b = new PointF[] { points[0], points[2] };
			}
			if (diagonal == RectangleDiagonalEnum.Upward || diagonal == RectangleDiagonalEnum.Cross)
				AddLine(layer, dlt, color, a[0], a[1]);
			if (diagonal == RectangleDiagonalEnum.Downward || diagonal == RectangleDiagonalEnum.Cross)
				AddLine(layer, dlt, color, b[0], b[1]);
		}

		public void AddText(string layer, string text, float height, PointF point, string style)
		{
			m_Dxf.Entities.Texts.Add(layer, text, height, point, style);
		}

		public void AddText(string layer, string text, float height, PointF point, string style, float rotateAngle)
		{
			m_Dxf.Entities.Texts.Add(layer, text, height, point, style, rotateAngle);
		}

		public void AddText(string layer, int align, string text, float height, PointF point, string style)
		{
			AddText(layer, align, text, height, point, style, 0f);
		}

		/// <summary>
		/// 配置(DxfAlignEnum の番号)を指定して文字を描く。point は配置の基準点。
		/// </summary>
		public void AddText(string layer, int align, string text, float height, PointF point, string style, float rotateAngle)
		{
			m_Dxf.Entities.Texts.Add(layer, text, height, point, style, rotateAngle);
			// The text just added is the last item in the collection, so it is fetched by index to
			// set its alignment.
			DxfText t = m_Dxf.Entities.Texts[m_Dxf.Entities.Texts.Count - 1];
			// Example: align 7 (LeftBottom) gives h = 6 % 3 = 0, which is left, and v = 3 - 6 / 3
			// = 1, which is bottom.
			int h = (align - 1) % 3;		//0=左 1=中央 2=右
			int v = 3 - (align - 1) / 3;	//3=上 2=中心 1=下
			t.Horizontal.Data = h.ToString();
			t.Vertical.Data = v.ToString();
			// P2 is set to the given point as well, so the alignment point is the same as the
			// insertion point.
			t.P2 = point;
		}

		/// <summary>
		/// 寸法線を描く。測点から DimensionOffset 離して寸法線を引き、補助線は寸法線から
		/// extRatio × DimensionExtLength だけ測点側へ伸ばす。
		/// </summary>
		public void AddDimension(string layer, DimensionSideEnum side, float extRatio, PointF p1, PointF p2,
			string text, string textStyle, float textHeight, DimensionTextLocationEnum textLocation)
		{
			// Example: DimensionExtLength 4 with extRatio 0.5 passes 2 as the extension-line
			// length. DimensionOffset is passed as it is.
			m_Dxf.Blocks.Dimensions.Add(side, m_DimensionOffset, extRatio * m_DimensionExtLength, layer,
				p1, p2, text, textStyle, textHeight, textLocation);
		}

		/// <summary>
		/// 図枠ﾌｧｲﾙ(template)を読込み、作図した図形を加えて file に書出す
		/// </summary>
		public void WriteDxf(string template, string file)
		{
			// The template is read into the same Dxf that already holds the added entities, and
			// Write then writes that combined content to file.
			m_Dxf.Read(template);
			m_Dxf.Write(file);
		}

		private void AddLine(string layer, string lineType, int color, PointF p1, PointF p2)
		{
			// Lines that carry ColorEnum.Empty go through the overload without a color argument.
			if (color == (int)ColorEnum.Empty) m_Dxf.Entities.Lines.Add(layer, lineType, p1, p2);
			else m_Dxf.Entities.Lines.Add(layer, lineType, color, p1, p2);
		}

		private static float GetSlope(PointF[] line)
		{
			float dx = line[1].X - line[0].X;
			float dy = line[1].Y - line[0].Y;
			// A vertical line returns slope 0 instead of dividing by zero, so in the comparison
			// above it counts as level with a horizontal line.
			if (dx == 0) return 0;
			return dy / dx;
		}

		#endregion
	}
}
