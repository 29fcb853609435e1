/*
 * Holds one section's raw data as an untyped list, plus a line count and a cancel flag that
 * callers set and read. The list starts empty and can be replaced wholesale through Data.
 * Subclasses such as DxfTables read each item as a DxfData pair.
 */
using System.Collections;	//ArrayList

namespace SYRALIO
{
	public class DxfSectionBase
	{
		private ArrayList m_Data;		//ｾｸｼｮﾝﾃﾞｰﾀ
		private int m_NofLines= 0;		//行数
		private bool m_Cancel= false;	//解析取消し情報

		//非保護ｺﾝｽﾄﾗｸﾀの宣言
		public DxfSectionBase()
		{
			//ｺﾚｸｼｮﾝｸﾗｽの要素作成
			m_Data= new ArrayList();
		}

		//ｾｸｼｮﾝﾃﾞｰﾀﾌﾟﾛﾊﾟﾃｨを宣言
		public ArrayList Data
		{
			get{return(this.m_Data);}
			set{this.m_Data= value;}
		}

		//行数ﾌﾟﾛﾊﾟﾃｨを宣言
		public int NofLines
		{
			get{return(this.m_NofLines);}
			set{this.m_NofLines= value;}
		}

		//解析取消し情報ﾌﾟﾛﾊﾟﾃｨの宣言
		public bool Cancel
		{
			get{return(this.m_Cancel);}
			set{this.m_Cancel= value;}
		}
	}
}
