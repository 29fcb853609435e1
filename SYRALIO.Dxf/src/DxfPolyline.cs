/*
 * Builds closed 2D polylines from point arrays and writes them to a DXF stream as alternating
 * group-code and value lines. DxfPolylineCollection.Add takes consecutive handles from the shared
 * Dxf counter, wraps each point in a vertex, and stores the polyline. Write then emits, for each
 * polyline, a POLYLINE entity, one VERTEX entity per vertex and a closing SEQEND, and returns how
 * many lines it wrote. WriteHead writes the common entity header for both POLYLINE and VERTEX
 * records.
 */
using System;

using System.Drawing;		//PointF
using System.IO;			//StreamWriter

namespace SYRALIO
{
	//ﾎﾟﾘﾗｲﾝｸﾗｽの宣言
	public class DxfPolyline : DxfEntityBase
	{
		/// <summary>
		/// Passed as the source name when the Point getter throws InvalidCoordinateException.
		/// </summary>
		private string m_ClassName= "DxfPolyline";			//ｸﾗｽ名
		//保護変数の宣言
		private DxfData m_AcDbPolyline= new DxfData("100", "AcDb2dPolyline");
		/// <summary>
		/// Coordinates are kept as text; Point parses X and Y only and ignores Z.
		/// </summary>
		private DxfData m_X= new DxfData("10", string.Empty);		//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ10
		private DxfData m_Y= new DxfData("20", string.Empty);		//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ20
		private DxfData m_Z= new DxfData("30", string.Empty);		//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ30
		/// <summary>
		/// Fixed at 1 and exposed with no setter.
		/// </summary>
		private DxfData m_VertexFlag= new DxfData("66", "1");
		private DxfVertexCollection m_Vertexes= new DxfVertexCollection();
		private DxfData m_PolylineFlag= new DxfData("70", string.Empty);
		private DxfData m_StartWidth= new DxfData("40", string.Empty);
		private DxfData m_EndWidth= new DxfData("41", string.Empty);
		private DxfData m_NofMeshM= new DxfData("71", string.Empty);
		private DxfData m_NofMeshN= new DxfData("72", string.Empty);
		private DxfData m_MeshMDensity= new DxfData("73", string.Empty);
		private DxfData m_MeshNDensity= new DxfData("74", string.Empty);
		private DxfData m_CurveType= new DxfData("75", string.Empty);
		private DxfData m_SeqEndHandle= new DxfData("5", string.Empty);	//SEQENDのﾊﾝﾄﾞﾙ

		//非保護ｺﾝｽﾄﾗｸﾀの宣言（ﾃﾞﾌｫﾙﾄ）
		public DxfPolyline()
		{
		}

		//ｺﾝｽﾄﾗｸﾀの宣言
		public DxfPolyline(string handle, string layer, PointF point, DxfVertexCollection vertexes)
		{
			//ﾊﾝﾄﾞﾙの格納
			base.Handle.Data= handle;
			//ﾚｲﾔの格納
			base.Layer.Data= layer;
			//X座標の格納
			this.m_X.Data= point.X.ToString();
			//Y座標の格納
			this.m_Y.Data= point.Y.ToString();
			// Both this constructor and the Point setter force Z to 0.0, because PointF carries no
			// Z.
			this.m_Z.Data= "0.0";
			//頂点座標の格納
			this.m_Vertexes= vertexes;
		}

		//ﾌﾟﾛﾊﾟﾃｨ
		public DxfData X
		{
			get{return(this.m_X);}
			set{this.m_X= value;}
		}

		public DxfData Y
		{
			get{return(this.m_Y);}
			set{this.m_Y= value;}
		}

		public DxfData Z
		{
			get{return(this.m_Z);}
			set{this.m_Z= value;}
		}

		//pointﾌﾟﾛﾊﾟﾃｨを宣言
		public PointF Point
		{
			get
			{
				// Throws InvalidCoordinateException when X or Y is not numeric, as on a polyline
				// built with the default constructor, where both are empty.
				if(Microsoft.VisualBasic.Information.IsNumeric(this.m_X.Data)
				&& Microsoft.VisualBasic.Information.IsNumeric(this.m_Y.Data))
				{
					float x= Convert.ToSingle(this.m_X.Data);
					float y= Convert.ToSingle(this.m_Y.Data);
					return(new PointF(x, y));
				}
				else
				{
					throw(new InvalidCoordinateException("座標設定が無効です。", this.m_ClassName));
				}
			}
			set
			{
				// Values are written with the current culture's number format, which the getter's
				// conversion also uses.
				this.m_X.Data= value.X.ToString();
				this.m_Y.Data= value.Y.ToString();
				this.m_Z.Data= "0.0";
			}
		}

		//Vertexesﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfVertexCollection Vertexes
		{
			get{return(this.m_Vertexes);}
			set{this.m_Vertexes= value;}
		}

		//読取専用
		public DxfData VertexFlag
		{
			get{return(this.m_VertexFlag);}
		}

		public DxfData PolylineFlag
		{
			get{return(this.m_PolylineFlag);}
			set{this.m_PolylineFlag= value;}
		}

		//読取専用
		public DxfData AcDbPolyline
		{
			get{return(this.m_AcDbPolyline);}
		}

		//SEQENDのﾊﾝﾄﾞﾙﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData SeqEndHandle
		{
			get{return(this.m_SeqEndHandle);}
			set{this.m_SeqEndHandle= value;}
		}
	}

	//ﾎﾟﾘﾗｲﾝｺﾚｸｼｮﾝｸﾗｽの宣言
	public class DxfPolylineCollection : System.Collections.CollectionBase
	{
		private Dxf m_Dxf= null;

		/// <summary>
		/// Add reads and increments Handle on this Dxf, so a null argument makes every Add throw
		/// NullReferenceException.
		/// </summary>
		public DxfPolylineCollection(Dxf dxf)
		{
			m_Dxf= dxf;
		}

		public DxfPolyline this[int index]
		{
			get{return((DxfPolyline)List[index]);}
		}

		/// <summary>
		/// 頂点を順に結ぶ閉じたﾎﾟﾘﾗｲﾝを追加する。color が ColorEnum.Empty なら色は出力しない。
		/// ﾊﾝﾄﾞﾙはﾎﾟﾘﾗｲﾝ、各頂点、SEQEND の順に振る。
		/// </summary>
		public void Add(string layer, string lineType, int color, PointF[] points)
		{
			m_Dxf.Handle++;
			// Handles are the counter in uppercase hexadecimal. For example, with the counter at 9
			// and three points, the polyline gets A, the vertices get B, C and D, SEQEND gets E,
			// and the counter ends at 14.
			string handle= Convert.ToString(m_Dxf.Handle, 16).ToUpper();
			DxfVertexCollection vertexes= new DxfVertexCollection();
			for(int i= 0; i< points.Length; i++)
			{
				m_Dxf.Handle++;
				vertexes.Add(Convert.ToString(m_Dxf.Handle, 16).ToUpper(), layer, points[i]);
			}
			// The polyline's own point is PointF.Empty, so it is written as 0, 0 and 0.0; the
			// shape lives entirely in the vertices.
			DxfPolyline polyline= new DxfPolyline(handle, layer, PointF.Empty, vertexes);
			polyline.LineType.Data= lineType;
			if(color!= (int)ColorEnum.Empty)polyline.Color.Data= color.ToString();
			//閉じたﾎﾟﾘﾗｲﾝ
			polyline.PolylineFlag.Data= "1";
			m_Dxf.Handle++;
			polyline.SeqEndHandle.Data= Convert.ToString(m_Dxf.Handle, 16).ToUpper();
			List.Add(polyline);
		}

		/// <summary>
		/// The count per polyline is its header (8 to 12 lines), plus 12, plus for each vertex its
		/// header and 10, plus 8 for SEQEND. For example, a polyline with a line type, no colour
		/// and 3 vertices gives 10 + 12 + 3 × (10 + 10) + 8 = 90.
		/// </summary>
		public int Write(StreamWriter sw)
		{
			int noflines= 0;
			try
			{
				for(int lp1= 0; lp1< Count; ++lp1)
				{
					DxfPolyline pl= (DxfPolyline)List[lp1];
					noflines+= WriteHead(sw, "POLYLINE", pl);
					sw.WriteLine(pl.AcDbPolyline.GCode);
					sw.WriteLine(pl.AcDbPolyline.Data);
					// Group code 66 with value 1 tells a DXF reader that VERTEX entities follow,
					// ending at SEQEND.
					sw.WriteLine(pl.VertexFlag.GCode);
					sw.WriteLine(pl.VertexFlag.Data);
					sw.WriteLine(pl.X.GCode);
					sw.WriteLine(pl.X.Data);
					sw.WriteLine(pl.Y.GCode);
					sw.WriteLine(pl.Y.Data);
					sw.WriteLine(pl.Z.GCode);
					sw.WriteLine(pl.Z.Data);
					sw.WriteLine(pl.PolylineFlag.GCode);
					sw.WriteLine(pl.PolylineFlag.Data);
					noflines+= 12;

					//頂点
					for(int lp2= 0; lp2< pl.Vertexes.Count; ++lp2)
					{
						DxfVertex v= pl.Vertexes[lp2];
						// Each Write overwrites the vertex's line type and colour with the
						// polyline's. An empty value there makes WriteHead omit that pair for the
						// vertex too.
						v.LineType.Data= pl.LineType.Data;
						v.Color.Data= pl.Color.Data;
						noflines+= WriteHead(sw, "VERTEX", v);
						sw.WriteLine(v.AcDbVertex.GCode);
						sw.WriteLine(v.AcDbVertex.Data);
						sw.WriteLine(v.AcDb2dVertex.GCode);
						sw.WriteLine(v.AcDb2dVertex.Data);
						sw.WriteLine(v.X.GCode);
						sw.WriteLine(v.X.Data);
						sw.WriteLine(v.Y.GCode);
						sw.WriteLine(v.Y.Data);
						sw.WriteLine(v.Z.GCode);
						sw.WriteLine(v.Z.Data);
						noflines+= 10;
					}

					//終端
					sw.WriteLine("0");
					// SEQEND is written inline rather than through WriteHead, so it carries a
					// handle, the subclass marker and the layer, but never a line type or colour.
					sw.WriteLine("SEQEND");
					sw.WriteLine(pl.SeqEndHandle.GCode);
					sw.WriteLine(pl.SeqEndHandle.Data);
					sw.WriteLine(pl.AcDbEntity.GCode);
					sw.WriteLine(pl.AcDbEntity.Data);
					sw.WriteLine(pl.Layer.GCode);
					sw.WriteLine(pl.Layer.Data);
					noflines+= 8;
				}
				return(noflines);
			}
			catch(System.Exception exc)
			{
				// Lines already written stay in the stream. The original exception is kept as the
				// inner exception, with the method name appended to the message.
				throw(new ApplicationException(exc.Message + "\n(DxfPolylineCollection.Write)", exc));
			}
		}

		//ｴﾝﾃｨﾃｨのﾍｯﾀﾞｰ部
		private int WriteHead(StreamWriter sw, string type, DxfEntityBase e)
		{
			// The fixed part is four pairs: the entity type, handle, subclass marker and layer.
			// The result is therefore 8, 10 or 12, depending on how many of the two optional pairs
			// are present.
			int noflines= 8;
			sw.WriteLine("0");
			sw.WriteLine(type);
			sw.WriteLine(e.Handle.GCode);
			sw.WriteLine(e.Handle.Data);
			sw.WriteLine(e.AcDbEntity.GCode);
			sw.WriteLine(e.AcDbEntity.Data);
			sw.WriteLine(e.Layer.GCode);
			sw.WriteLine(e.Layer.Data);
			// Optional pairs are written only when their data is non-empty. For a polyline built
			// by Add, the colour stays empty when ColorEnum.Empty was passed.
			if(e.LineType.Data!= string.Empty)
			{
				sw.WriteLine(e.LineType.GCode);
				sw.WriteLine(e.LineType.Data);
				noflines+= 2;
			}
			if(e.Color.Data!= string.Empty)
			{
				sw.WriteLine(e.Color.GCode);
				sw.WriteLine(e.Color.Data);
				noflines+= 2;
			}
			return(noflines);
		}
	}
}
