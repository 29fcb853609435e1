/*
 * Writes the ENTITIES section. First come the section header and the raw pairs kept in Data. Then
 * each shape collection follows in a fixed order: lines, circles, arcs, polylines, texts,
 * multiline texts and points. After those come the INSERT entities for dimension and hatch blocks,
 * which are taken from the Blocks section of the same Dxf object. ENDSEC closes the section. Every
 * collection shares that Dxf, so they all draw handles from one counter. The return value is the
 * total number of lines written.
 */
using System;
using System.IO;			//StreamWriter

namespace SYRALIO
{
	/// <summary>
	/// DxfEntities ｸﾗｽ(ENTITIES ｾｸｼｮﾝ)
	/// 読込んだｴﾝﾃｨﾃｨはそのまま、追加した図形はその後に書出す。
	/// </summary>
	public class DxfEntities : DxfSectionBase
	{
		/// <summary>
		/// This reference is kept so that Write can reach Blocks when it runs.
		/// </summary>
		private Dxf m_Dxf;
		private DxfLineCollection m_Lines;
		private DxfCircleCollection m_Circles;
		private DxfArcCollection m_Arcs;
		private DxfPolylineCollection m_Polylines;
		private DxfTextCollection m_Texts;
		private DxfMTextCollection m_MTexts;
		private DxfPointCollection m_Points;

		public DxfEntities(Dxf dxf)
		{
			m_Dxf= dxf;
			m_Lines= new DxfLineCollection(dxf);
			m_Circles= new DxfCircleCollection(dxf);
			m_Arcs= new DxfArcCollection(dxf);
			m_Polylines= new DxfPolylineCollection(dxf);
			m_Texts= new DxfTextCollection(dxf);
			m_MTexts= new DxfMTextCollection(dxf);
			m_Points= new DxfPointCollection(dxf);
		}

		public DxfLineCollection Lines
		{
			get{return(this.m_Lines);}
		}

		public DxfCircleCollection Circles
		{
			get{return(this.m_Circles);}
		}

		public DxfArcCollection Arcs
		{
			get{return(this.m_Arcs);}
		}

		public DxfPolylineCollection Polylines
		{
			get{return(this.m_Polylines);}
		}

		public DxfTextCollection Texts
		{
			get{return(this.m_Texts);}
		}

		public DxfMTextCollection MTexts
		{
			get{return(this.m_MTexts);}
		}

		public DxfPointCollection Points
		{
			get{return(this.m_Points);}
		}

		public int Write(StreamWriter sw)
		{
			int noflines= 0;
			try
			{
				sw.WriteLine("0");
				sw.WriteLine("SECTION");
				sw.WriteLine("2");
				sw.WriteLine("ENTITIES");
				// These four lines are the section header written just above.
				noflines= 4;
				for(int i= 0; i< Data.Count; i++)
				{
					sw.WriteLine(((DxfData)Data[i]).GCode);
					sw.WriteLine(((DxfData)Data[i]).Data);
					noflines+= 2;
				}
				noflines+= m_Lines.Write(sw);
				noflines+= m_Circles.Write(sw);
				noflines+= m_Arcs.Write(sw);
				noflines+= m_Polylines.Write(sw);
				noflines+= m_Texts.Write(sw);
				noflines+= m_MTexts.Write(sw);
				noflines+= m_Points.Write(sw);
				//寸法線と塗りつぶしの挿入
				noflines+= m_Dxf.Blocks.Dimensions.WriteEntities(sw);
				noflines+= m_Dxf.Blocks.Hatchings.WriteEntities(sw);
				sw.WriteLine("0");
				sw.WriteLine("ENDSEC");
				noflines+= 2;
				return(noflines);
			}
			catch(System.Exception exc)
			{
				throw(new ApplicationException(exc.Message + "\n(DxfEntities.Write)", exc));
			}
		}
	}
}
