using System;
using System.Collections;
using System.IO;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// DxfDimensionEntity ｸﾗｽ
	/// </summary>
	public class DxfDimensionEntity : DxfEntityBase
	{
		/// <summary>
		/// Each field pairs a DXF group code with its value as text. The subclass markers carry
		/// fixed values and the rest start empty.
		/// </summary>
		private DxfData m_AcDbDimension = new DxfData("100", "AcDbDimension");
		private DxfData m_AcDbAlignedDimension = new DxfData("100", "AcDbAlignedDimension");
		private DxfData m_AcDbRotatedDimension = new DxfData("100", "AcDbRotatedDimension");
		private DxfData m_Name = new DxfData("2", string.Empty);
		private DxfData m_Flag = new DxfData("70", string.Empty);
		private DxfData m_Attach = new DxfData("71", string.Empty);
		private DxfData m_Measured = new DxfData("42", string.Empty);
		/// <summary>
		/// The collection's Add overloads replace this default with the drawing's DimensionStyle.
		/// </summary>
		private DxfData m_Style = new DxfData("3", "Standard");
		private DxfData m_X0 = new DxfData("10", string.Empty);
		private DxfData m_Y0 = new DxfData("20", string.Empty);
		private DxfData m_Z0 = new DxfData("30", string.Empty);
		private DxfData m_X1 = new DxfData("11", string.Empty);
		private DxfData m_Y1 = new DxfData("21", string.Empty);
		private DxfData m_Z1 = new DxfData("31", string.Empty);
		private DxfData m_X3 = new DxfData("13", string.Empty);
		private DxfData m_Y3 = new DxfData("23", string.Empty);
		private DxfData m_Z3 = new DxfData("33", string.Empty);
		private DxfData m_X4 = new DxfData("14", string.Empty);
		private DxfData m_Y4 = new DxfData("24", string.Empty);
		private DxfData m_Z4 = new DxfData("34", string.Empty);
		private DxfData m_RotateAngle = new DxfData("50", string.Empty);

		/// <summary>
		/// 寸法ｴﾝﾃｨﾃｨ初期化
		/// </summary>
		public DxfDimensionEntity()
		{
			// Only the Z values get defaults. X and Y stay empty until set, and WriteEntities
			// writes every coordinate pair unconditionally.
			m_Z0.Data = "0.0";
			m_Z1.Data = "0.0";
			m_Z3.Data = "0.0";
			m_Z4.Data = "0.0";
		}

		/// <summary>
		/// AcDbDimension- Subclass marker (AcDbDimension).
		/// </summary>
		public DxfData AcDbDimension
		{
			get { return m_AcDbDimension; }
		}

		/// <summary>
		/// AcDbAlignedDimension- Subclass marker (AcDbAlignedDimension).
		/// </summary>
		public DxfData AcDbAlignedDimension
		{
			get { return m_AcDbAlignedDimension; }
		}

		/// <summary>
		/// AcDbRotatedDimension- Subclass marker (AcDbRotatedDimension).
		/// </summary>
		public DxfData AcDbRotatedDimension
		{
			get { return m_AcDbRotatedDimension; }
		}

		/// <summary>
		/// 2- Block name; an anonymous name (beginning with * ) is created at drawing time.
		/// </summary>
		public DxfData Name
		{
			get { return m_Name; }
		}

		/// <summary>
		/// 70- Dimension block type flag (used internally by AutoCAD):
		/// 0= Rotated, horizontal, or vertical
		/// 1= Aligned
		/// 2= Angular
		/// 3= Diameter
		/// 4= Radius
		/// 5= Angular 3 point
		/// 6= Ordinate
		/// Values 0–6 are integer values and represent the dimension type. If you are creating the associated dimension entity,
		/// you must also set bit 7 or 32 (the integer values 128 or 32= 160) to indicate that the block reference (this entity) is
		/// referenced by the dimension definition point. See group code 10 in DIMENSION on page DXF 138
		/// Group code 70 is a bitwise value applied to the other flag values (in other words, apply a value of 128 or 32 = 160 to
		/// the desired flag bit value). For example, a block reference that was originally a 4 (diameter) and that is now
		/// referring to the definition point would be 4 + 128, or 132.
		/// </summary>
		public DxfData Flag
		{
			get { return m_Flag; }
		}

		/// <summary>
		/// 71- Attachment point (see Table 19 on page DXF 136 for attachment point values):
		/// 1= Top left; 2= Top center; 3= Top right; 4= Middle left
		/// 5= Middle center; 6= Middle right; 7= Bottom left; 8= Bottom center; 9= Bottom right.
		/// Note: group code 71 is required for AutoCAD Release 13 and later
		/// </summary>
		public DxfData Attach
		{
			get { return m_Attach; }
		}

		/// <summary>
		/// 42- Actual measurement. This value is the actual measurement displayed on the dimension (this value does not include
		/// any scaling factors). This field is read-only from ObjectARX. From AutoLISP you use the setvar or setdimvar
		/// functions to set the value.
		/// </summary>
		public DxfData Measured
		{
			get { return m_Measured; }
		}

		/// <summary>
		/// 3- Dimension style name.
		/// </summary>
		public DxfData Style
		{
			get { return m_Style; }
			// The setter replaces the whole pair, so the group code written comes from the new
			// object, not from this field's original "3".
			set { m_Style = value; }
		}

		/// <summary>
		/// 10- Definition point X coordinate.
		/// </summary>
		public DxfData X0
		{
			get { return m_X0; }
		}

		/// <summary>
		/// 20- Definition point Y coordinate.
		/// </summary>
		public DxfData Y0
		{
			get { return m_Y0; }
		}

		/// <summary>
		/// 30- Definition point Z coordinate.
		/// </summary>
		public DxfData Z0
		{
			get { return m_Z0; }
		}

		/// <summary>
		/// 11- Middle point of dimension line X coordinate
		/// This point is the origin of the adjusted block reference in the OCS.
		/// </summary>
		public DxfData X1
		{
			get { return m_X1; }
		}

		/// <summary>
		/// 21- Middle point of dimension line Y coordinate.
		/// </summary>
		public DxfData Y1
		{
			get { return m_Y1; }
		}

		/// <summary>
		/// 31- Middle point of dimension line Z coordinate.
		/// </summary>
		public DxfData Z1
		{
			get { return m_Z1; }
		}

		/// <summary>
		/// 13- Definition point for linear and angular dimensions.
		/// </summary>
		public DxfData X3
		{
			get { return m_X3; }
		}
		public DxfData Y3
		{
			get { return m_Y3; }
		}
		public DxfData Z3
		{
			get { return m_Z3; }
		}

		/// <summary>
		/// 14- Insertion point for clones of a dimension— Baseline and Continue (in OCS)
		/// </summary>
		public DxfData X4
		{
			get { return m_X4; }
		}
		public DxfData Y4
		{
			get { return m_Y4; }
		}
		public DxfData Z4
		{
			get { return m_Z4; }
		}

		/// <summary>
		/// 50- Present only if the dimension is rotated or horizontal or vertical.
		/// </summary>
		public DxfData RotateAngle
		{
			get { return m_RotateAngle; }
			// When Data is empty, WriteEntities leaves group 50 out entirely.
			set { m_RotateAngle = value; }
		}
	}
	/// <summary>
	/// DxfDimension ｸﾗｽ(寸法線1本分: ﾌﾞﾛｯｸ、BLOCK_RECORD、DIMENSION ｴﾝﾃｨﾃｨ)
	/// ﾌﾞﾛｯｸには寸法線、補助線、斜線の端末記号、定義点、寸法文字を図面座標のまま入れる。
	/// 長さは用紙上の値で受取り、dxf.Scale を掛けて図面座標にする。
	/// </summary>
	public class DxfDimension : DxfBlockBase
	{
		private DxfHatchingTable m_Table;		//BLOCK_RECORD(塗りつぶしと同じ項目)
		private DxfDimensionEntity m_Entity;
		private DxfLineCollection m_Lines;
		private DxfPointCollection m_Points;
		private DxfMTextCollection m_MTexts;
		private DxfTextCollection m_Texts;

		#region ｺﾝｽﾄﾗｸﾀ

		public DxfDimension()
		{
		}

		/// <summary>
		/// 寸法線(測点から寸法線までの距離 offset、寸法線から測点側への補助線の長さ extRatio)
		/// </summary>
		public DxfDimension(Dxf dxf, DimensionSideEnum side, float offset, float extRatio, string layer,
			PointF point1, PointF point2, string text,
			string textStyle, float textHeight, DimensionTextLocationEnum textLocation, bool useText)
		{
			Create(dxf, side, offset, extRatio, layer, point1, point2, text, textStyle, textHeight, textLocation);
		}

		/// <summary>
		/// 寸法線(測点の位置に寸法線を引く)
		/// </summary>
		public DxfDimension(Dxf dxf, DimensionSideEnum side, float extRatio, string layer,
			PointF point1, PointF point2, string text,
			string textStyle, float textHeight, DimensionTextLocationEnum textLocation, bool useText)
		{
			Create(dxf, side, 0f, extRatio, layer, point1, point2, text, textStyle, textHeight, textLocation);
		}

		/// <summary>
		/// 寸法線(寸法文字は寸法線の上)
		/// </summary>
		public DxfDimension(Dxf dxf, DimensionSideEnum side, float extRatio, string layer,
			PointF point1, PointF point2, string text,
			string textStyle, float textHeight, bool useText)
		{
			Create(dxf, side, 0f, extRatio, layer, point1, point2, text, textStyle, textHeight, DimensionTextLocationEnum.Above);
		}

		#endregion ｺﾝｽﾄﾗｸﾀ

		#region ﾌﾟﾛﾊﾟﾃｨ

		public DxfHatchingTable Table
		{
			get { return m_Table; }
		}

		public DxfDimensionEntity Entity
		{
			get { return m_Entity; }
		}

		public DxfLineCollection Lines
		{
			get { return m_Lines; }
		}

		public DxfPointCollection Points
		{
			get { return m_Points; }
		}

		public DxfMTextCollection MTexts
		{
			get { return m_MTexts; }
		}

		public DxfTextCollection Texts
		{
			get { return m_Texts; }
		}

		#endregion ﾌﾟﾛﾊﾟﾃｨ

		#region ﾒｿｯﾄﾞ

		private void Create(Dxf dxf, DimensionSideEnum side, float offset, float extRatio, string layer,
			PointF p1, PointF p2, string text, string textStyle, float textHeight, DimensionTextLocationEnum textLocation)
		{
			m_Lines = new DxfLineCollection(dxf);
			m_Points = new DxfPointCollection(dxf);
			m_MTexts = new DxfMTextCollection(dxf);
			m_Texts = new DxfTextCollection(dxf);
			m_Table = new DxfHatchingTable();
			m_Entity = new DxfDimensionEntity();

			// 塗りつぶしと同じ順(ﾌﾞﾛｯｸ、ﾌﾞﾛｯｸ終端、BLOCK_RECORD、ｴﾝﾃｨﾃｨ)でﾊﾝﾄﾞﾙを振る
			BlockHandle.Data = Hex(++dxf.Handle);
			Layer.Data = layer;
			Name.Data = "*D" + (dxf.Blocks.Dimensions.Count + 1).ToString();
			Flag.Data = "1";
			EndBlockHandle.Data = Hex(++dxf.Handle);

			m_Table.Handle.Data = Hex(++dxf.Handle);
			m_Table.Name.Data = Name.Data;

			m_Entity.Handle.Data = Hex(++dxf.Handle);
			m_Entity.Layer.Data = layer;
			m_Entity.Name.Data = Name.Data;

			float scale = dxf.Scale;

			// 測点1→測点2 の単位ﾍﾞｸﾄﾙと、測点から寸法線への向き
			double dx = p2.X - p1.X;
			double dy = p2.Y - p1.Y;
			double len = Math.Sqrt(dx * dx + dy * dy);
			double ux = 1, uy = 0;
			if (len > 0) { ux = dx / len; uy = dy / len; }
			double lx = -uy, ly = ux;		//左法線
			double nx, ny;
			switch (side)
			{
				case DimensionSideEnum.Left:
					// Left/Right name the side of the measured points, seen along point1→point2;
					// the dimension line goes to the opposite side.
					nx = -lx; ny = -ly;
					break;
				case DimensionSideEnum.Right:
					nx = lx; ny = ly;
					break;
				case DimensionSideEnum.Below:
				case DimensionSideEnum.InclinedBelow:
					if (ly < 0 || (ly == 0 && lx > 0)) { nx = lx; ny = ly; } else { nx = -lx; ny = -ly; }
					break;
				case DimensionSideEnum.LEFT:
					if (lx < 0 || (lx == 0 && ly > 0)) { nx = lx; ny = ly; } else { nx = -lx; ny = -ly; }
					break;
				default:	//Above, InclinedAbove, TOP
					if (ly > 0 || (ly == 0 && lx < 0)) { nx = lx; ny = ly; } else { nx = -lx; ny = -ly; }
					break;
			}

			float dist = offset * scale;
			PointF d1 = new PointF((float)(p1.X + nx * dist), (float)(p1.Y + ny * dist));
			PointF d2 = new PointF((float)(p2.X + nx * dist), (float)(p2.Y + ny * dist));

			// 寸法線
			m_Lines.Add(layer, d1, d2);

			// 補助線: 寸法線の 1mm 先から測点側へ extRatio まで(測点は越えない)
			float ext = Math.Min(extRatio * scale, dist);
			float over = 1f * scale;
			if (ext + over > 0)
			{
				m_Lines.Add(layer, Offset(d1, nx, ny, over), Offset(d1, nx, ny, -ext));
				m_Lines.Add(layer, Offset(d2, nx, ny, over), Offset(d2, nx, ny, -ext));
			}

			// 端末記号(45度の斜線)
			float tick = 0.4f * textHeight * scale;
			double tx = (ux + nx) / Math.Sqrt(2), ty = (uy + ny) / Math.Sqrt(2);
			m_Lines.Add(layer, Offset(d1, tx, ty, -tick), Offset(d1, tx, ty, tick));
			m_Lines.Add(layer, Offset(d2, tx, ty, -tick), Offset(d2, tx, ty, tick));

			// 定義点
			m_Points.Add("DEFPOINTS", p1);
			m_Points.Add("DEFPOINTS", p2);
			m_Points.Add("DEFPOINTS", d2);

			// 寸法文字: 読める向きの角度と、その上方向
			double angle = Math.Atan2(uy, ux) * 180.0 / Math.PI;
			if (angle > 90) angle -= 180;
			else if (angle <= -90) angle += 180;
			double ra = angle * Math.PI / 180.0;
			double upx = -Math.Sin(ra), upy = Math.Cos(ra);
			PointF mid = new PointF((d1.X + d2.X) / 2, (d1.Y + d2.Y) / 2);
			float h = textHeight * scale;
			float gap = 0.5f * h;
			float rotate = (float)angle;
			PointF center;
			switch (textLocation)
			{
				case DimensionTextLocationEnum.Below:
					center = Offset(mid, upx, upy, -(gap + h / 2));
					break;
				case DimensionTextLocationEnum.ALIGNED_OUTSIDE:
					// 測点と反対側
					if (upx * nx + upy * ny >= 0) center = Offset(mid, upx, upy, gap + h / 2);
					else center = Offset(mid, upx, upy, -(gap + h / 2));
					break;
				case DimensionTextLocationEnum.Horizontal:
					rotate = 0f;
					if (Math.Abs(ux) >= Math.Abs(uy))
					{
						center = Offset(mid, 0, ny >= 0 ? 1 : -1, gap + h / 2);
					}
					else
					{
						// 文字幅は1ﾊﾞｲﾄあたり文字高さの半分として見積もる
						float width = 0.5f * h * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
						center = Offset(mid, nx >= 0 ? 1 : -1, 0, gap + width / 2);
					}
					break;
				default:	//Above 他
					center = Offset(mid, upx, upy, gap + h / 2);
					break;
			}

			m_MTexts.Add(layer, text, textHeight, center, textStyle, rotate);
			m_Texts.Add(layer, text, textHeight, center, textStyle, rotate);
			DxfText t = m_Texts[m_Texts.Count - 1];
			t.Horizontal.Data = "1";	//中央
			t.Vertical.Data = "2";		//中心
			t.P2 = center;

			// DIMENSION ｴﾝﾃｨﾃｨ(回転寸法)
			double dimAngle = Math.Atan2(uy, ux) * 180.0 / Math.PI;
			m_Entity.Flag.Data = "32";
			m_Entity.Attach.Data = "5";
			m_Entity.X0.Data = d2.X.ToString();
			m_Entity.Y0.Data = d2.Y.ToString();
			m_Entity.X1.Data = center.X.ToString();
			m_Entity.Y1.Data = center.Y.ToString();
			m_Entity.X3.Data = p1.X.ToString();
			m_Entity.Y3.Data = p1.Y.ToString();
			m_Entity.X4.Data = p2.X.ToString();
			m_Entity.Y4.Data = p2.Y.ToString();
			m_Entity.RotateAngle.Data = dimAngle.ToString();
		}

		private static PointF Offset(PointF p, double vx, double vy, float d)
		{
			return new PointF((float)(p.X + vx * d), (float)(p.Y + vy * d));
		}

		private static string Hex(int handle)
		{
			return Convert.ToString(handle, 16).ToUpper();
		}

		#endregion ﾒｿｯﾄﾞ
	}
	/// <summary>
	/// DxfDimensionCollection ｸﾗｽ
	/// </summary>
	public class DxfDimensionCollection : System.Collections.CollectionBase
	{
		private string m_ClassName = "DxfDimensionCollection";
		private Dxf m_Dxf = null;
		private bool m_UseText = false;

		public DxfDimensionCollection(Dxf dxf)
		{
			m_Dxf = dxf;
			// The mode is copied here; later changes reach this collection through the setter of
			// the drawing's DimensionUseText.
			m_UseText = m_Dxf.DimensionUseText;
		}

		/// <summary>
		/// 指定したｲﾝﾃﾞｯｸｽのDimension情報
		/// </summary>
		public DxfDimension this[int index]
		{
			get { return (DxfDimension)List[index]; }
			set { List[index] = value; }
		}

		/// <summary>
		/// 寸法文字出力ﾓｰﾄﾞ
		/// </summary>
		public bool UseText
		{
			get { return m_UseText; }
			// Dimensions already added keep the mode passed to their constructor. WriteBlocks
			// reads this value at write time to choose MTexts or Texts.
			set { m_UseText = value; }
		}

		/// <summary>
		/// 寸法線の追加
		/// </summary>
		public void Add(DxfDimension dimension)
		{
			List.Add(dimension);
		}

		/// <summary>
		/// 寸法線の追加(ﾃｷｽﾄｽﾀｲﾙとﾃｷｽﾄの高さを指定)
		/// </summary>
		public void Add(DimensionSideEnum side, float offset, float extRatio, string layer, 
			PointF point1, PointF point2, string text, 
			string textStyle, float textHeight, DimensionTextLocationEnum textLocation)
		{
			// The shared counter advances by one before construction, so anything the new
			// dimension reads from the drawing's Handle is already incremented.
			m_Dxf.Handle++;

			DxfDimension dim = new DxfDimension(m_Dxf, side, offset, extRatio, layer, 
				point1, point2, text, textStyle, textHeight, textLocation, m_UseText);
			// Set after construction so the drawing's DimensionStyle overrides whatever style the
			// constructor left on the entity.
			dim.Entity.Style = new DxfData("3", m_Dxf.DimensionStyle);
			List.Add(dim);
		}

		/// <summary>
		/// 寸法線の追加(ﾃｷｽﾄｽﾀｲﾙとﾃｷｽﾄの高さを指定)
		/// </summary>
		public void Add(DimensionSideEnum side, float extRatio, string layer,
			PointF point1, PointF point2, string text,
			string textStyle, float textHeight, DimensionTextLocationEnum textLocation)
		{
			// Same handle and style order as the overload above.
			m_Dxf.Handle++;

			DxfDimension dim = new DxfDimension(m_Dxf, side, extRatio, layer,
				point1, point2, text, textStyle, textHeight, textLocation, m_UseText);
			dim.Entity.Style = new DxfData("3", m_Dxf.DimensionStyle);
			List.Add(dim);
		}

		/// <summary>
		/// 寸法線の追加(ﾃｷｽﾄｽﾀｲﾙとﾃｷｽﾄの高さを指定)
		/// </summary>
		public void Add(DimensionSideEnum side, float extRatio, string layer,
			PointF point1, PointF point2, string text,
			string textStyle, float textHeight)
		{
			// Same handle and style order as the first overload.
			m_Dxf.Handle++;

			DxfDimension dim = new DxfDimension(m_Dxf, side, extRatio, layer,
				point1, point2, text, textStyle, textHeight, m_UseText);
			dim.Entity.Style = new DxfData("3", m_Dxf.DimensionStyle);
			List.Add(dim);
		}

		/// <summary>
		/// ｺﾚｸｼｮﾝから指定したｲﾝﾃﾞｯｸｽのDimensionを削除
		/// </summary>
		public void Remove(int index)
		{
			// Any index fails when the collection is empty. Out of range raises
			// InvalidIndexException rather than ArgumentOutOfRangeException.
			if (0 <= index && index < Count)
			{
				List.RemoveAt(index);
			}
			else
			{
				// ｲﾝﾃﾞｯｸｽが無効です。
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}

		/// <summary>
		/// Writes one BLOCK to ENDBLK group per dimension and returns the number of lines written,
		/// so every WriteLine must be matched in the count.
		/// </summary>
		public int WriteBlocks(StreamWriter sw)
		{
			int lines = 0;
			try
			{
				for (int i = 0; i < Count; i++)
				{
					DxfDimension dim = (DxfDimension)List[i];
					sw.WriteLine("0");
					sw.WriteLine("BLOCK");
					sw.WriteLine(dim.BlockHandle.GCode);
					sw.WriteLine(dim.BlockHandle.Data);
					sw.WriteLine(dim.AcDbEntity.GCode);
					sw.WriteLine(dim.AcDbEntity.Data);
					sw.WriteLine(dim.Layer.GCode);
					sw.WriteLine(dim.Layer.Data);
					sw.WriteLine(dim.AcDbBlockBegin.GCode);
					sw.WriteLine(dim.AcDbBlockBegin.Data);
					sw.WriteLine(dim.Name.GCode);
					sw.WriteLine(dim.Name.Data);
					sw.WriteLine(dim.Flag.GCode);
					sw.WriteLine(dim.Flag.Data);
					sw.WriteLine(dim.X.GCode);
					sw.WriteLine(dim.X.Data);
					sw.WriteLine(dim.Y.GCode);
					sw.WriteLine(dim.Y.Data);
					sw.WriteLine(dim.Z.GCode);
					sw.WriteLine(dim.Z.Data);
					sw.WriteLine(dim.Name2nd.GCode);
					sw.WriteLine(dim.Name2nd.Data);
					sw.WriteLine(dim.Xref.GCode);
					sw.WriteLine(dim.Xref.Data);
					// 12 code/value pairs above, two lines each.
					lines += 24;

					lines += dim.Lines.Write(sw);
					lines += dim.Points.Write(sw);
					// The current UseText decides which text set goes into the block.
					if (m_UseText == false) lines += dim.MTexts.Write(sw);
					else lines += dim.Texts.Write(sw);

					sw.WriteLine(dim.EndBlock.GCode);
					sw.WriteLine(dim.EndBlock.Data);
					sw.WriteLine(dim.EndBlockHandle.GCode);
					sw.WriteLine(dim.EndBlockHandle.Data);
					sw.WriteLine(dim.AcDbEntity.GCode);
					sw.WriteLine(dim.AcDbEntity.Data);
					sw.WriteLine(dim.Layer.GCode);
					sw.WriteLine(dim.Layer.Data);
					sw.WriteLine(dim.AcDbBlockEnd.GCode);
					sw.WriteLine(dim.AcDbBlockEnd.Data);
					// 5 pairs for the ENDBLK record.
					lines += 10;
				}
				return lines;
			}
			catch (Exception ex)
			{
				// Lines already written stay in the stream and the partial count is lost. The
				// method name is appended to the message to locate the failure.
				throw new ApplicationException(ex.Message + "\n(DxfDimensionCollection.WriteBlocks)", ex);
			}
		}

		/// <summary>
		/// One BLOCK_RECORD per dimension, in the same list order as WriteBlocks, at 12 lines per
		/// dimension.
		/// </summary>
		public int WriteTables(StreamWriter sw)
		{
			int lines = 0;
			try
			{
				for (int i = 0; i < Count; i++)
				{
					DxfDimension dim = (DxfDimension)List[i];
					sw.WriteLine("0");
					sw.WriteLine("BLOCK_RECORD");
					sw.WriteLine(dim.Table.Handle.GCode);
					sw.WriteLine(dim.Table.Handle.Data);
					sw.WriteLine(dim.Table.AcDbSymbolTableRecord.GCode);
					sw.WriteLine(dim.Table.AcDbSymbolTableRecord.Data);
					sw.WriteLine(dim.Table.AcDbBlockTableRecord.GCode);
					sw.WriteLine(dim.Table.AcDbBlockTableRecord.Data);
					sw.WriteLine(dim.Table.Name.GCode);
					sw.WriteLine(dim.Table.Name.Data);
					sw.WriteLine(dim.Table.PointerID.GCode);
					sw.WriteLine(dim.Table.PointerID.Data);
					lines += 12;
				}
				return lines;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "\n(DxfDimensionCollection.WriteTables)", ex);
			}
		}

		/// <summary>
		/// The line count varies per dimension because linetype, color, style and rotation angle
		/// are written only when non-empty. Example: linetype and color empty, style and angle set
		/// gives 8 + 20 + 2 + 14 + 2 + 2 = 48 lines.
		/// </summary>
		public int WriteEntities(StreamWriter sw)
		{
			int lines = 0;
			try
			{
				for (int i = 0; i < Count; i++)
				{
					DxfDimension dim = (DxfDimension)List[i];
					sw.WriteLine("0");
					sw.WriteLine("DIMENSION");
					sw.WriteLine(dim.Entity.Handle.GCode);
					sw.WriteLine(dim.Entity.Handle.Data);
					sw.WriteLine(dim.Entity.AcDbEntity.GCode);
					sw.WriteLine(dim.Entity.AcDbEntity.Data);
					sw.WriteLine(dim.Entity.Layer.GCode);
					sw.WriteLine(dim.Entity.Layer.Data);
					lines += 8;
					// An empty value means the pair is omitted, not written blank.
					if (dim.Entity.LineType.Data != string.Empty)
					{
						sw.WriteLine(dim.Entity.LineType.GCode);
						sw.WriteLine(dim.Entity.LineType.Data);
						lines += 2;
					}
					if (dim.Entity.Color.Data != string.Empty)
					{
						sw.WriteLine(dim.Entity.Color.GCode);
						sw.WriteLine(dim.Entity.Color.Data);
						lines += 2;
					}
					sw.WriteLine(dim.Entity.AcDbDimension.GCode);
					sw.WriteLine(dim.Entity.AcDbDimension.Data);
					sw.WriteLine(dim.Entity.Name.GCode);
					sw.WriteLine(dim.Entity.Name.Data);
					sw.WriteLine(dim.Entity.X0.GCode);
					sw.WriteLine(dim.Entity.X0.Data);
					sw.WriteLine(dim.Entity.Y0.GCode);
					sw.WriteLine(dim.Entity.Y0.Data);
					sw.WriteLine(dim.Entity.Z0.GCode);
					sw.WriteLine(dim.Entity.Z0.Data);
					sw.WriteLine(dim.Entity.X1.GCode);
					sw.WriteLine(dim.Entity.X1.Data);
					sw.WriteLine(dim.Entity.Y1.GCode);
					sw.WriteLine(dim.Entity.Y1.Data);
					sw.WriteLine(dim.Entity.Z1.GCode);
					sw.WriteLine(dim.Entity.Z1.Data);
					sw.WriteLine(dim.Entity.Flag.GCode);
					sw.WriteLine(dim.Entity.Flag.Data);
					sw.WriteLine(dim.Entity.Attach.GCode);
					sw.WriteLine(dim.Entity.Attach.Data);
					// 10 pairs: subclass marker, block name, both points with Z, flag and
					// attachment.
					lines += 20;

					if (dim.Entity.Style.Data != string.Empty)
					{
						sw.WriteLine(dim.Entity.Style.GCode);
						sw.WriteLine(dim.Entity.Style.Data);
						lines += 2;
					}
					sw.WriteLine(dim.Entity.AcDbAlignedDimension.GCode);
					sw.WriteLine(dim.Entity.AcDbAlignedDimension.Data);
					sw.WriteLine(dim.Entity.X3.GCode);
					sw.WriteLine(dim.Entity.X3.Data);
					sw.WriteLine(dim.Entity.Y3.GCode);
					sw.WriteLine(dim.Entity.Y3.Data);
					sw.WriteLine(dim.Entity.Z3.GCode);
					sw.WriteLine(dim.Entity.Z3.Data);
					sw.WriteLine(dim.Entity.X4.GCode);
					sw.WriteLine(dim.Entity.X4.Data);
					sw.WriteLine(dim.Entity.Y4.GCode);
					sw.WriteLine(dim.Entity.Y4.Data);
					sw.WriteLine(dim.Entity.Z4.GCode);
					sw.WriteLine(dim.Entity.Z4.Data);
					// 7 pairs: the aligned marker plus the three coordinates each of points 13 and
					// 14.
					lines += 14;
					if (dim.Entity.RotateAngle.Data != string.Empty)
					{
						sw.WriteLine(dim.Entity.RotateAngle.GCode);
						sw.WriteLine(dim.Entity.RotateAngle.Data);
						lines += 2;
					}
					sw.WriteLine(dim.Entity.AcDbRotatedDimension.GCode);
					sw.WriteLine(dim.Entity.AcDbRotatedDimension.Data);
					lines += 2;
				}
				return lines;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "\n(DxfDimensionCollection.WriteEntities)", ex);
			}
		}
	}
}
