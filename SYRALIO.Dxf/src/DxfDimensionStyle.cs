/*
 * Declares the fields of a dimension-style table record as DXF group-code/value pairs; the
 * constructor sets nothing, so every field but the subclass marker starts empty.
 */
namespace SYRALIO
{
	/// <summary>
	/// DxfDimensionStyle ｸﾗｽ(未対応)
	/// </summary>
	public class DxfDimensionStyle : DxfTableBase
	{
		/// <summary>
		/// Group code 105, not 5, carries this record's handle.
		/// </summary>
		private DxfData m_Handle = new DxfData("105", string.Empty);
		private DxfData m_AcDbDimStyleTableRecord = new DxfData("100", "AcDbDimStyleTableRecord");
		private DxfData m_Name = new DxfData("2", string.Empty);
		private DxfData m_DimPost = new DxfData("3", string.Empty);
		private DxfData m_DimAPost = new DxfData("4", string.Empty);
		private DxfData m_DimBlk = new DxfData("5", string.Empty);
		private DxfData m_DimBlk1 = new DxfData("6", string.Empty);
		private DxfData m_DimBlk2 = new DxfData("7", string.Empty);
		/// <summary>
		/// Codes 40 to 43 hold numbers as text once set.
		/// </summary>
		private DxfData m_DimScale = new DxfData("40", string.Empty);
		private DxfData m_DimAsz = new DxfData("41", string.Empty);
		private DxfData m_DimExo = new DxfData("42", string.Empty);
		private DxfData m_DimDli = new DxfData("43", string.Empty);

		public DxfDimensionStyle()
		{
		}
	}
}
