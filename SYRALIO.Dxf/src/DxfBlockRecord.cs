/*
 * Holds one BLOCK_RECORD table entry, adding the code 2 name pair to the fields from DxfTableBase.
 */
namespace SYRALIO
{
	/// <summary>
	/// DxfBlockRecord ｸﾗｽ(BLOCK_RECORD ﾃｰﾌﾞﾙのﾚｺｰﾄﾞ)
	/// </summary>
	public class DxfBlockRecord : DxfTableBase
	{
		private DxfData m_Name= new DxfData("2", string.Empty);

		public DxfBlockRecord()
		{
		}

		public DxfData Name
		{
			get{return(this.m_Name);}
			set{this.m_Name= value;}
		}
	}
}
