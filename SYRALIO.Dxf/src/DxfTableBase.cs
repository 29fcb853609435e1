/*
 * Base for table records. It holds a handle under group code 5 (empty until set), two fixed
 * subclass markers under code 100, and a flag under code 70 whose starting value is "64". Each of
 * these is a DxfData that can be replaced through its property.
 */
namespace SYRALIO
{
	//ﾃｰﾌﾞﾙｸﾗｽの宣言
	public class DxfTableBase
	{
		//保護変数の宣言
		private DxfData m_Handle= new DxfData("5", string.Empty);
		private DxfData m_AcDbSymbolTable= new DxfData("100", "AcDbSymbolTable");
		private DxfData m_AcDbSymbolTableRecord= new DxfData("100", "AcDbSymbolTableRecord");
		private DxfData m_Flag= new DxfData("70", "64");	//既定値64

		//非保護ｺﾝｽﾄﾗｸﾀの宣言
		public DxfTableBase()
		{
		}

		//ﾊﾝﾄﾞﾙﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Handle
		{
			get{return(this.m_Handle);}
			set{this.m_Handle= value;}
		}

		//AcDbSymbolTableﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData AcDbSymbolTable
		{
			get{return(this.m_AcDbSymbolTable);}
			set{this.m_AcDbSymbolTable= value;}
		}

		//AcDbSymbolTableRecordﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData AcDbSymbolTableRecord
		{
			get{return(this.m_AcDbSymbolTableRecord);}
			set{this.m_AcDbSymbolTableRecord= value;}
		}

		//ﾌﾗｸﾞﾌﾟﾛﾊﾟﾃｨを宣言
		public DxfData Flag
		{
			get{return(this.m_Flag);}
			set{this.m_Flag= value;}
		}
	}
}
