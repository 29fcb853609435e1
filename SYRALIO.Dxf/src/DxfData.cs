/*
 * Pairs a DXF group code, fixed when the object is made, with a value that can be changed. Writers
 * emit the code line first and the value line next.
 */
namespace SYRALIO
{
	/// <summary>
	/// DxfData ｸﾗｽ(ｸﾞﾙｰﾌﾟｺｰﾄﾞと値の組)
	/// </summary>
	public class DxfData
	{
		private string m_GCode= string.Empty;		//ｸﾞﾙｰﾌﾟｺｰﾄﾞ
		private string m_Data= string.Empty;		//値

		//ｺﾝｽﾄﾗｸﾀの宣言
		public DxfData(string gcode, string data)
		{
			m_GCode= gcode;
			m_Data= data;
		}

		//ｸﾞﾙｰﾌﾟｺｰﾄﾞﾌﾟﾛﾊﾟﾃｨを宣言(読取専用)
		public string GCode
		{
			get{return(this.m_GCode);}
		}

		//値ﾌﾟﾛﾊﾟﾃｨを宣言
		public string Data
		{
			get{return(this.m_Data);}
			set{this.m_Data= value;}
		}
	}
}
