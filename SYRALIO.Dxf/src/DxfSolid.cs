/*
 * Models a four-cornered solid entity whose corners are kept as group-code/value pairs in text
 * form: codes 10–13 for X, 20–23 for Y and 30–33 for Z. Corners are set through the constructor,
 * the P1–P4 properties or Points. Each of these formats X and Y with ToString and sets Z to "0.0",
 * so the solid always lies in one plane. Reading P1–P4 or Points parses the stored strings back
 * into floats. It throws InvalidCoordinateException when X or Y of a corner is not numeric.
 */
using System;

using System.Drawing;		//PointF

namespace SYRALIO
{
	//ｿﾘｯﾄﾞｸﾗｽの宣言
	public class DxfSolid : DxfEntityBase
	{
		/// <summary>
		/// Passed to InvalidCoordinateException so that coordinate errors name this class.
		/// </summary>
		private string m_ClassName= "DxfSolid";			//ｸﾗｽ名
		//保護変数の宣言
		private DxfData m_AcDbTrace= new DxfData("100", "AcDbTrace");
		/// <summary>
		/// Corner 1. Each later corner raises the last digit of all three group codes by one.
		/// </summary>
		private DxfData m_X1= new DxfData("10", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ10
		private DxfData m_Y1= new DxfData("20", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ20
		private DxfData m_Z1= new DxfData("30", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ30
		private DxfData m_X2= new DxfData("11", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ11
		private DxfData m_Y2= new DxfData("21", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ21
		private DxfData m_Z2= new DxfData("31", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ31
		private DxfData m_X3= new DxfData("12", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ12
		private DxfData m_Y3= new DxfData("22", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ22
		private DxfData m_Z3= new DxfData("32", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ32
		private DxfData m_X4= new DxfData("13", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ13
		private DxfData m_Y4= new DxfData("23", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ23
		private DxfData m_Z4= new DxfData("33", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ33



		//非保護ｺﾝｽﾄﾗｸﾀの宣言（ﾃﾞﾌｫﾙﾄ）
		public DxfSolid()
		{
		}

		//ｺﾝｽﾄﾗｸﾀの宣言
		public DxfSolid(string handle, string layer, PointF p1, PointF p2, PointF p3, PointF p4)
		{
			//ﾊﾝﾄﾞﾙの格納
			base.Handle.Data= handle;
			//ﾚｲﾔの格納
			base.Layer.Data= layer;
			//X1座標の格納
			this.m_X1.Data= p1.X.ToString();
			//Y1座標の格納
			this.m_Y1.Data= p1.Y.ToString();
			// Z is fixed at "0.0" for every corner because PointF carries no Z.
			this.m_Z1.Data= "0.0";
			//X2座標の格納
			this.m_X2.Data= p2.X.ToString();
			//Y2座標の格納
			this.m_Y2.Data= p2.Y.ToString();
			this.m_Z2.Data= "0.0";
			//X3座標の格納
			this.m_X3.Data= p3.X.ToString();
			//Y3座標の格納
			this.m_Y3.Data= p3.Y.ToString();
			this.m_Z3.Data= "0.0";
			//X4座標の格納
			this.m_X4.Data= p4.X.ToString();
			//Y4座標の格納
			this.m_Y4.Data= p4.Y.ToString();
			this.m_Z4.Data= "0.0";
		}

		//ﾌﾟﾛﾊﾟﾃｨ
		//X1ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData X1
		{
			get{return(this.m_X1);}
			set{this.m_X1= value;}
		}

		//Y1ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Y1
		{
			get{return(this.m_Y1);}
			set{this.m_Y1= value;}
		}

		//Z1ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Z1
		{
			get{return(this.m_Z1);}
			set{this.m_Z1= value;}
		}

		//X2ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData X2
		{
			get{return(this.m_X2);}
			set{this.m_X2= value;}
		}

		//Y2ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Y2
		{
			get{return(this.m_Y2);}
			set{this.m_Y2= value;}
		}

		//Z2ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Z2
		{
			get{return(this.m_Z2);}
			set{this.m_Z2= value;}
		}

		//X3ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData X3
		{
			get{return(this.m_X3);}
			set{this.m_X3= value;}
		}

		//Y3ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Y3
		{
			get{return(this.m_Y3);}
			set{this.m_Y3= value;}
		}

		//Z3ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Z3
		{
			get{return(this.m_Z3);}
			set{this.m_Z3= value;}
		}

		//X4ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData X4
		{
			get{return(this.m_X4);}
			set{this.m_X4= value;}
		}

		//Y4ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Y4
		{
			get{return(this.m_Y4);}
			set{this.m_Y4= value;}
		}

		//Z4ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Z4
		{
			get{return(this.m_Z4);}
			set{this.m_Z4= value;}
		}

		//pointsﾌﾟﾛﾊﾟﾃｨを宣言
		public PointF[] Points
		{
			// Builds a new array on each read from P1–P4, so a corner that fails to parse throws
			// here. Changing the returned array does not change the entity.
			get
			{
				//+++++ﾎﾟｲﾝﾄの作成+++++
				PointF[] points= new PointF[4];
				// Index order follows the group codes: index 0 is the 10/20 corner and index 3 is
				// the 13/23 corner.
				points[0]= this.P1;
				points[1]= this.P2;
				points[2]= this.P3;
				points[3]= this.P4;
				return(points);
			}
			set
			{
				// Exactly four points are accepted. Any other length, e.g. three, throws before
				// any corner is changed.
				if(value.Length==4)
				{
					P1= value[0];
					P2= value[1];
					P3= value[2];
					P4= value[3];
				}
				else
				{
					throw(new InvalidCoordinateException("指示点は4点必要です。", this.m_ClassName));
				}
			}
		}
		//p1ﾌﾟﾛﾊﾟﾃｨを宣言
		public PointF P1
		{
			get
			{
				// Only X and Y are tested with the VisualBasic IsNumeric check. Z is neither
				// checked nor returned.
				if(Microsoft.VisualBasic.Information.IsNumeric(m_X1.Data)
				&& Microsoft.VisualBasic.Information.IsNumeric(m_Y1.Data))
				{
					// ToString in the setter and Convert.ToSingle here both use the current
					// culture, so a value written under one culture reads back under that culture.
					float x= Convert.ToSingle(m_X1.Data);
					float y= Convert.ToSingle(m_Y1.Data);
					return(new PointF(x, y));
				}
				else
				{
					throw(new InvalidCoordinateException("座標設定が無効です。", this.m_ClassName));
				}
			}
			set
			{
				// Setting a corner overwrites X and Y and also resets Z to "0.0", discarding any Z
				// read in elsewhere.
				m_X1.Data= value.X.ToString();
				m_Y1.Data= value.Y.ToString();
				m_Z1.Data= "0.0";
			}
		}

		//p2ﾌﾟﾛﾊﾟﾃｨを宣言
		public PointF P2
		{
			// Same parse and throw rule as P1, applied to codes 11/21.
			get
			{
				if(Microsoft.VisualBasic.Information.IsNumeric(m_X2.Data)
				&& Microsoft.VisualBasic.Information.IsNumeric(m_Y2.Data))
				{
					float x= Convert.ToSingle(m_X2.Data);
					float y= Convert.ToSingle(m_Y2.Data);
					return(new PointF(x, y));
				}
				else
				{
					throw(new InvalidCoordinateException("座標設定が無効です。", this.m_ClassName));
				}
			}
			set
			{
				m_X2.Data= value.X.ToString();
				m_Y2.Data= value.Y.ToString();
				m_Z2.Data= "0.0";
			}
		}

		//p3ﾌﾟﾛﾊﾟﾃｨを宣言
		public PointF P3
		{
			// Same parse and throw rule as P1, applied to codes 12/22.
			get
			{
				if(Microsoft.VisualBasic.Information.IsNumeric(m_X3.Data)
				&& Microsoft.VisualBasic.Information.IsNumeric(m_Y3.Data))
				{
					float x= Convert.ToSingle(m_X3.Data);
					float y= Convert.ToSingle(m_Y3.Data);
					return(new PointF(x, y));
				}
				else
				{
					throw(new InvalidCoordinateException("座標設定が無効です。", this.m_ClassName));
				}
			}
			set
			{
				m_X3.Data= value.X.ToString();
				m_Y3.Data= value.Y.ToString();
				m_Z3.Data= "0.0";
			}
		}

		//p4ﾌﾟﾛﾊﾟﾃｨを宣言
		public PointF P4
		{
			// Same parse and throw rule as P1, applied to codes 13/23.
			get
			{
				if(Microsoft.VisualBasic.Information.IsNumeric(m_X4.Data)
				&& Microsoft.VisualBasic.Information.IsNumeric(m_Y4.Data))
				{
					float x= Convert.ToSingle(m_X4.Data);
					float y= Convert.ToSingle(m_Y4.Data);
					return(new PointF(x, y));
				}
				else
				{
					throw(new InvalidCoordinateException("座標設定が無効です。", this.m_ClassName));
				}
			}
			set
			{
				m_X4.Data= value.X.ToString();
				m_Y4.Data= value.Y.ToString();
				m_Z4.Data= "0.0";
			}
		}
	}
}
