/*
 * Holds the group code and value pairs that open and close one block definition: a BLOCK header
 * with handle, layer, name, flag, base point and xref value, and an ENDBLK record with its own
 * handle. Each field starts with its group code already set, so callers only fill in values before
 * a writer reads the pairs out in order. Name2nd is rebuilt from Name on each read, so the code 2
 * and code 3 names always match.
 */
namespace SYRALIO
{
	/// <summary>
	/// DxfBlockBase ｸﾗｽ(BLOCK～ENDBLK の共通項目)
	/// 書出し順は DxfHatchingCollection.WriteBlocks / DxfDimensionCollection.WriteBlocks による。
	/// </summary>
	public class DxfBlockBase
	{
		/// <summary>
		/// Stays empty until a caller fills it. The hatch constructors put an uppercase hexadecimal
		/// value here, taken from the shared counter.
		/// </summary>
		private DxfData m_BlockHandle= new DxfData("5", string.Empty);
		private DxfData m_AcDbEntity= new DxfData("100", "AcDbEntity");
		private DxfData m_Layer= new DxfData("8", "0");
		private DxfData m_AcDbBlockBegin= new DxfData("100", "AcDbBlockBegin");
		private DxfData m_Name= new DxfData("2", string.Empty);
		/// <summary>
		/// The hatch constructors change this to "1". Otherwise the default "0" is written.
		/// </summary>
		private DxfData m_Flag= new DxfData("70", "0");
		//基点(ﾌﾞﾛｯｸ内の図形は図面座標のまま格納するので原点)
		private DxfData m_X= new DxfData("10", "0.0");
		private DxfData m_Y= new DxfData("20", "0.0");
		private DxfData m_Z= new DxfData("30", "0.0");
		/// <summary>
		/// This pair is written even when empty, so the block header then carries a code 1 line
		/// with no value.
		/// </summary>
		private DxfData m_Xref= new DxfData("1", string.Empty);
		private DxfData m_EndBlock= new DxfData("0", "ENDBLK");
		/// <summary>
		/// ENDBLK takes a handle of its own, separate from BlockHandle.
		/// </summary>
		private DxfData m_EndBlockHandle= new DxfData("5", string.Empty);
		private DxfData m_AcDbBlockEnd= new DxfData("100", "AcDbBlockEnd");

		public DxfBlockBase()
		{
		}

		/// <summary>
		/// The setters replace the whole pair object, so the group code written is the one in the
		/// assigned object.
		/// </summary>
		public DxfData BlockHandle
		{
			get{return(this.m_BlockHandle);}
			set{this.m_BlockHandle= value;}
		}

		public DxfData AcDbEntity
		{
			get{return(this.m_AcDbEntity);}
		}

		public DxfData Layer
		{
			get{return(this.m_Layer);}
			set{this.m_Layer= value;}
		}

		public DxfData AcDbBlockBegin
		{
			get{return(this.m_AcDbBlockBegin);}
		}

		public DxfData Name
		{
			get{return(this.m_Name);}
			set{this.m_Name= value;}
		}

		public DxfData Flag
		{
			get{return(this.m_Flag);}
			set{this.m_Flag= value;}
		}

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

		//ﾌﾞﾛｯｸ名(ｺｰﾄﾞ3)はｺｰﾄﾞ2と同じ名前
		public DxfData Name2nd
		{
			// A new pair is made on each read, so setting Data on the returned object does not
			// change the block; set Name instead.
			get{return(new DxfData("3", this.m_Name.Data));}
		}

		public DxfData Xref
		{
			get{return(this.m_Xref);}
			set{this.m_Xref= value;}
		}

		public DxfData EndBlock
		{
			get{return(this.m_EndBlock);}
		}

		public DxfData EndBlockHandle
		{
			get{return(this.m_EndBlockHandle);}
			set{this.m_EndBlockHandle= value;}
		}

		public DxfData AcDbBlockEnd
		{
			get{return(this.m_AcDbBlockEnd);}
		}
	}
}
