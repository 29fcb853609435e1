/*
 * Writes the BLOCKS section in this order: the section header, the raw pairs kept in Data, the
 * dimension blocks, the hatch blocks, and then ENDSEC. It returns the number of lines written, so
 * the caller can add up a total across sections.
 */
using System;
using System.IO;			//StreamWriter

namespace SYRALIO
{
	/// <summary>
	/// DxfBlocks ｸﾗｽ(BLOCKS ｾｸｼｮﾝ)
	/// 読込んだﾌﾞﾛｯｸはそのまま、寸法線と塗りつぶしのﾌﾞﾛｯｸはその後に書出す。
	/// </summary>
	public class DxfBlocks : DxfSectionBase
	{
		private DxfDimensionCollection m_Dimensions;
		private DxfHatchingCollection m_Hatchings;

		public DxfBlocks(Dxf dxf)
		{
			// Both collections get the same Dxf object, so their handles come from one counter.
			m_Dimensions= new DxfDimensionCollection(dxf);
			m_Hatchings= new DxfHatchingCollection(dxf);
		}

		public DxfDimensionCollection Dimensions
		{
			get{return(this.m_Dimensions);}
		}

		public DxfHatchingCollection Hatchings
		{
			get{return(this.m_Hatchings);}
		}

		public int Write(StreamWriter sw)
		{
			int noflines= 0;
			try
			{
				sw.WriteLine("0");
				sw.WriteLine("SECTION");
				sw.WriteLine("2");
				sw.WriteLine("BLOCKS");
				// These four lines are the section header written just above.
				noflines= 4;
				for(int i= 0; i< Data.Count; i++)
				{
					sw.WriteLine(((DxfData)Data[i]).GCode);
					sw.WriteLine(((DxfData)Data[i]).Data);
					noflines+= 2;
				}
				noflines+= m_Dimensions.WriteBlocks(sw);
				noflines+= m_Hatchings.WriteBlocks(sw);
				sw.WriteLine("0");
				sw.WriteLine("ENDSEC");
				noflines+= 2;
				return(noflines);
			}
			catch(System.Exception exc)
			{
				// The original exception is kept as the inner one, and the method name is appended
				// to its message.
				throw(new ApplicationException(exc.Message + "\n(DxfBlocks.Write)", exc));
			}
		}
	}
}
