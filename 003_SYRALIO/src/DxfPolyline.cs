using System;

using System.Drawing;		//PointF

namespace SYRALIO
{
	//ﾎﾟﾘﾗｲﾝｸﾗｽの宣言
	public class DxfPolyline : DxfEntityBase
	{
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
	}
}
