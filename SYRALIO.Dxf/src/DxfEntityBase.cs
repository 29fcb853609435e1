/*
 * Holds the pairs shared by every entity: handle, subclass marker, layer, and an optional line
 * type and color. An empty line type or color tells the writers to leave that pair out, as
 * WriteCircle and WriteEntities do.
 */
namespace SYRALIO
{
	/// <summary>
	/// DxfEntityBase ｸﾗｽ(ｴﾝﾃｨﾃｨ共通の項目)
	/// </summary>
	public class DxfEntityBase
	{
		/// <summary>
		/// Stays empty until a constructor fills it with a hexadecimal value taken from the shared
		/// counter.
		/// </summary>
		private DxfData m_Handle= new DxfData("5", string.Empty);			//ﾊﾝﾄﾞﾙ
		private DxfData m_AcDbEntity= new DxfData("100", "AcDbEntity");	//ｻﾌﾞｸﾗｽﾏｰｶ
		private DxfData m_Layer= new DxfData("8", string.Empty);			//ﾚｲﾔ名
		private DxfData m_LineType= new DxfData("6", string.Empty);		//線種名(空なら書出さない)
		/// <summary>
		/// Circle constructors leave this empty when given ColorEnum.Empty, so no code 62 line is
		/// written.
		/// </summary>
		private DxfData m_Color= new DxfData("62", string.Empty);			//色番号(空なら書出さない)

		//非保護ｺﾝｽﾄﾗｸﾀの宣言
		public DxfEntityBase()
		{
		}

		public DxfData Handle
		{
			get{return(this.m_Handle);}
			set{this.m_Handle= value;}
		}

		public DxfData AcDbEntity
		{
			get{return(this.m_AcDbEntity);}
			set{this.m_AcDbEntity= value;}
		}

		public DxfData Layer
		{
			get{return(this.m_Layer);}
			set{this.m_Layer= value;}
		}

		public DxfData LineType
		{
			get{return(this.m_LineType);}
			set{this.m_LineType= value;}
		}

		public DxfData Color
		{
			get{return(this.m_Color);}
			set{this.m_Color= value;}
		}
	}
}
