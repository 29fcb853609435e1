/*
 * Models a single-line text entity as group-code/value pairs held as strings. It covers insertion
 * point (10/20/30), text (1), style (7), height (40), WidthRatio (41), RotateAngle (50),
 * ItalicAngle (51), Inversion, Horizontal and Vertical (71–73), and a second point (11/21/31).
 * Each constructor overload stores the handle as uppercase hexadecimal, multiplies height by the
 * owning Dxf's Scale and sets Z to "0.0"; fields it is not given stay empty. Empty values matter
 * because DxfTextCollection.Write skips optional pairs whose value is empty. P1 and P2 convert
 * between these strings and PointF, throwing InvalidCoordinateException when X or Y is not
 * numeric.
 */
using System;

using System.Drawing;		//PointF

namespace SYRALIO
{
	//文字ｸﾗｽを宣言
	public class DxfText : DxfEntityBase
	{
		/// <summary>
		/// Passed to InvalidCoordinateException so that coordinate errors name this class.
		/// </summary>
		private string m_ClassName= "DxfText";			//ｸﾗｽ名
		//保護変数の宣言
		private DxfData m_AcDbText= new DxfData("100", "AcDbText");
		private DxfData m_X1= new DxfData("10", string.Empty);				//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ10
		private DxfData m_Y1= new DxfData("20", string.Empty);				//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ20
		private DxfData m_Z1= new DxfData("30", string.Empty);				//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ30
		private DxfData m_Text= new DxfData("1", string.Empty);				//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ1
		private DxfData m_Style= new DxfData("7", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ7
		private DxfData m_Height= new DxfData("40", string.Empty);			//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ40
		private DxfData m_WidthRatio= new DxfData("41", string.Empty);		//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ41
		private DxfData m_RotateAngle= new DxfData("50", string.Empty);		//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ50
		private DxfData m_ItalicAngle= new DxfData("51", string.Empty);		//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ51
		private DxfData m_Inversion= new DxfData("71", string.Empty);		//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ71
		private DxfData m_Horizontal= new DxfData("72", string.Empty);		//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ72
		private DxfData m_Vertical= new DxfData("73", string.Empty);		//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ73
		private DxfData m_X2= new DxfData("11", string.Empty);				//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ11
		private DxfData m_Y2= new DxfData("21", string.Empty);				//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ21
		private DxfData m_Z2= new DxfData("31", string.Empty);				//ﾍﾟｲﾛｰﾄﾞｺｰﾄﾞ31

		//非保護ｺﾝｽﾄﾗｸﾀの宣言（ﾃﾞﾌｫﾙﾄ）
		public DxfText()
		{
		}

		//ｺﾝｽﾄﾗｸﾀの宣言
		public DxfText(Dxf dxf, int handle, string layer, string text, float height, PointF point)
		{
			//ﾊﾝﾄﾞﾙの格納
			base.Handle.Data= Convert.ToString(handle, 16).ToUpper();
			//ﾚｲﾔの格納
			base.Layer.Data= layer;
			//ﾃｷｽﾄの格納
			m_Text.Data= text;
			//文字の高さの格納
			m_Height.Data= ((float)(height* dxf.Scale)).ToString();
			//X1座標の格納
			m_X1.Data= point.X.ToString();
			//Y1座標の格納
			m_Y1.Data= point.Y.ToString();
			// Example of the conversions above: handle 255 becomes "FF", and height 2.5 with a
			// Scale of 2 is stored as "5".
			m_Z1.Data= "0.0";
		}

		/// <summary>
		/// Same as the basic overload plus a text style name, which makes Write emit code 7.
		/// </summary>
		public DxfText(Dxf dxf, int handle, string layer, string text, float height, PointF point, string style)
		{
			//ﾊﾝﾄﾞﾙの格納
			base.Handle.Data= Convert.ToString(handle, 16).ToUpper();
			//ﾚｲﾔの格納
			base.Layer.Data= layer;
			//ﾃｷｽﾄの格納
			m_Text.Data= text;
			//文字の高さの格納
			m_Height.Data= ((float)(height* dxf.Scale)).ToString();
			//X1座標の格納
			m_X1.Data= point.X.ToString();
			//Y1座標の格納
			m_Y1.Data= point.Y.ToString();
			m_Z1.Data= "0.0";
			//文字ｽﾀｲﾙの格納
			m_Style.Data= style;
		}

		/// <summary>
		/// Rotation is stored only when non-zero, so a zero angle leaves code 50 empty and Write
		/// omits it.
		/// </summary>
		public DxfText(Dxf dxf, int handle, string layer, string text, float height, PointF point, string style, float rotateAngle)
		{
			//ﾊﾝﾄﾞﾙの格納
			base.Handle.Data= Convert.ToString(handle, 16).ToUpper();
			//ﾚｲﾔの格納
			base.Layer.Data= layer;
			//ﾃｷｽﾄの格納
			m_Text.Data= text;
			//文字の高さの格納
			m_Height.Data= ((float)(height* dxf.Scale)).ToString();
			//X1座標の格納
			m_X1.Data= point.X.ToString();
			//Y1座標の格納
			m_Y1.Data= point.Y.ToString();
			m_Z1.Data= "0.0";
			//文字ｽﾀｲﾙの格納
			m_Style.Data= style;
			//回転角度の格納
			if(rotateAngle!= 0f)m_RotateAngle.Data= rotateAngle.ToString();
		}

		/// <summary>
		/// Width ratio is stored for any value, including 0, so code 41 is always written for texts
		/// built this way.
		/// </summary>
		public DxfText(Dxf dxf, int handle, string layer, string text, float height, float widthRatio,
			PointF point, string style)
		{
			//ﾊﾝﾄﾞﾙの格納
			base.Handle.Data= Convert.ToString(handle, 16).ToUpper();
			//ﾚｲﾔの格納
			base.Layer.Data= layer;
			//ﾃｷｽﾄの格納
			m_Text.Data= text;
			//文字の高さの格納
			m_Height.Data= ((float)(height* dxf.Scale)).ToString();
			//文字の幅比率の格納
			m_WidthRatio.Data= widthRatio.ToString();
			//X1座標の格納
			m_X1.Data= point.X.ToString();
			//Y1座標の格納
			m_Y1.Data= point.Y.ToString();
			m_Z1.Data= "0.0";
			//文字ｽﾀｲﾙの格納
			m_Style.Data = style;
		}

		/// <summary>
		/// Combines the width-ratio overload with the non-zero-only rotation rule.
		/// </summary>
		public DxfText(Dxf dxf, int handle, string layer, string text, float height, float widthRatio,
			PointF point, string style, float rotateAngle)
		{
			//ﾊﾝﾄﾞﾙの格納
			base.Handle.Data= Convert.ToString(handle, 16).ToUpper();
			//ﾚｲﾔの格納
			base.Layer.Data= layer;
			//ﾃｷｽﾄの格納
			m_Text.Data= text;
			//文字の高さの格納
			m_Height.Data= ((float)(height* dxf.Scale)).ToString();
			//文字の幅比率の格納
			m_WidthRatio.Data= widthRatio.ToString();
			//X1座標の格納
			m_X1.Data= point.X.ToString();
			//Y1座標の格納
			m_Y1.Data= point.Y.ToString();
			m_Z1.Data= "0.0";
			//文字ｽﾀｲﾙの格納
			m_Style.Data= style;
			//回転角度の格納
			if(rotateAngle!= 0f)m_RotateAngle.Data= rotateAngle.ToString();
		}

		//ｺﾝｽﾄﾗｸﾀの宣言
		public DxfText(Dxf dxf, int handle, string layer, int color, string text, float height, float widthRatio,
			PointF point, string style, float rotateAngle)
		{
			//ﾊﾝﾄﾞﾙの格納
			base.Handle.Data= Convert.ToString(handle, 16).ToUpper();
			//ﾚｲﾔの格納
			base.Layer.Data= layer;

			//ﾊﾟｲﾛｰﾄﾞｺｰﾄﾞ62,CAD色ｲﾝﾃﾞｯｸｽ番号
			base.Color.Data= color.ToString();

			//ﾃｷｽﾄの格納
			m_Text.Data= text;
			//文字の高さの格納
			m_Height.Data= ((float)(height* dxf.Scale)).ToString();
			//文字の幅比率の格納
			m_WidthRatio.Data= widthRatio.ToString();
			//X1座標の格納
			m_X1.Data= point.X.ToString();
			//Y1座標の格納
			m_Y1.Data= point.Y.ToString();
			// Unlike the other overloads, this one also fills Color, so Write emits the colour
			// pair for this text.
			m_Z1.Data= "0.0";
			//文字ｽﾀｲﾙの格納
			m_Style.Data= style;

			//回転角度の格納
			if(rotateAngle!= 0f)m_RotateAngle.Data= rotateAngle.ToString();
		}

		//読取専用
		public DxfData AcDbText
		{
			// Has no setter. Write emits this marker twice per text: before the point data and
			// again before Vertical.
			get{return(this.m_AcDbText);}
		}

		//文字ｽﾀｲﾙﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Style
		{
			get{return(this.m_Style);}
			set{this.m_Style= value;}
		}

		//文字の高さﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Height
		{
			get{return(this.m_Height);}
			set{this.m_Height= value;}
		}
		//文字の幅比率ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData WidthRatio
		{
			get{return(this.m_WidthRatio);}
			set{this.m_WidthRatio= value;}
		}

		//テキストﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Text
		{
			get{return(this.m_Text);}
			set{this.m_Text= value;}
		}

		//回転角度ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData RotateAngle
		{
			get{return(this.m_RotateAngle);}
			set{this.m_RotateAngle= value;}
		}

		//斜体角度ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData ItalicAngle
		{
			get{return(this.m_ItalicAngle);}
			set{this.m_ItalicAngle= value;}
		}

		//鏡映文字ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Inversion
		{
			get{return(this.m_Inversion);}
			set{this.m_Inversion= value;}
		}

		//水平配置ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Horizontal
		{
			get{return(this.m_Horizontal);}
			set{this.m_Horizontal= value;}
		}

		//垂直配置ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Vertical
		{
			get{return(this.m_Vertical);}
			set{this.m_Vertical= value;}
		}

		//X₁ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData X1
		{
			get{return(this.m_X1);}
			set{this.m_X1= value;}
		}

		//Y₁ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Y1
		{
			get{return(this.m_Y1);}
			set{this.m_Y1= value;}
		}
		//Z₁ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Z1
		{
			get{return(this.m_Z1);}
			set{this.m_Z1= value;}
		}

		//X₂ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData X2
		{
			get{return(this.m_X2);}
			set{this.m_X2= value;}
		}

		//Y₂ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Y2
		{
			get{return(this.m_Y2);}
			set{this.m_Y2= value;}
		}

		//Z₂ﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Z2
		{
			get{return(this.m_Z2);}
			set{this.m_Z2= value;}
		}

		//p1ﾌﾟﾛﾊﾟﾃｨを宣言
		public PointF P1
		{
			get
			{
				// Only X1 and Y1 are checked and converted. Z1 is ignored.
				if(Microsoft.VisualBasic.Information.IsNumeric(m_X1.Data)
				&& Microsoft.VisualBasic.Information.IsNumeric(m_Y1.Data))
				{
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
				// Setting P1 rewrites X1 and Y1 and resets Z1 to "0.0".
				m_X1.Data= value.X.ToString();
				m_Y1.Data= value.Y.ToString();
				m_Z1.Data= "0.0";
			}
		}

		//p2ﾌﾟﾛﾊﾟﾃｨを宣言
		public PointF P2
		{
			// Reads the second point (11/21), which no constructor sets, so X2 and Y2 must hold
			// numbers before this is read.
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
				// Setting P2 fills X2, which is the condition that makes Write emit the whole
				// 11/21/31 group.
				m_X2.Data= value.X.ToString();
				m_Y2.Data= value.Y.ToString();
				m_Z2.Data= "0.0";
			}
		}

	}
}
