/*
 * Builds CIRCLE and ARC entities and writes them as group code and value lines. Each Add takes the
 * next handle from the shared Dxf counter and stores a new shape. Each Write goes through the list
 * in order and calls WriteCircle for the fields both shapes share. For an arc, Write then appends
 * the AcDbArc marker and the two angles. Every write returns its line count so the section writer
 * can add them up.
 */
using System;
using System.Collections;
using System.Drawing;		//PointF
using System.IO;			//StreamWriter

namespace SYRALIO
{
	/// <summary>
	/// DxfCircle ｸﾗｽ(CIRCLE)
	/// </summary>
	public class DxfCircle : DxfEntityBase
	{
		private DxfData m_AcDbCircle= new DxfData("100", "AcDbCircle");
		private DxfData m_X= new DxfData("10", string.Empty);		//中心X
		private DxfData m_Y= new DxfData("20", string.Empty);		//中心Y
		private DxfData m_Z= new DxfData("30", "0.0");				//中心Z
		private DxfData m_Radius= new DxfData("40", string.Empty);	//半径

		public DxfCircle()
		{
		}

		public DxfCircle(int handle, string layer, string lineType, int color, PointF center, float radius)
		{
			// The handle is written as uppercase hexadecimal. For example, 255 gives "FF" and 4096
			// gives "1000".
			this.Handle.Data= Convert.ToString(handle, 16).ToUpper();
			this.Layer.Data= layer;
			this.LineType.Data= lineType;
			//ColorEnum.Empty は色を出力しない(BYLAYER)
			if(color!= (int)ColorEnum.Empty)this.Color.Data= color.ToString();
			m_X.Data= center.X.ToString();
			m_Y.Data= center.Y.ToString();
			m_Radius.Data= radius.ToString();
		}

		public DxfData AcDbCircle
		{
			get{return(this.m_AcDbCircle);}
		}

		public DxfData X
		{
			get{return(this.m_X);}
		}

		public DxfData Y
		{
			get{return(this.m_Y);}
		}

		public DxfData Z
		{
			get{return(this.m_Z);}
		}

		public DxfData Radius
		{
			get{return(this.m_Radius);}
		}

		//共通部分(CIRCLE と ARC)の書出し
		internal int WriteCircle(StreamWriter sw, string type)
		{
			// The first eight lines are the entity type, handle, subclass marker and layer. They
			// are written for every shape.
			int noflines= 0;
			sw.WriteLine("0");
			sw.WriteLine(type);
			sw.WriteLine(Handle.GCode);
			sw.WriteLine(Handle.Data);
			sw.WriteLine(AcDbEntity.GCode);
			sw.WriteLine(AcDbEntity.Data);
			sw.WriteLine(Layer.GCode);
			sw.WriteLine(Layer.Data);
			noflines+= 8;
			// Optional pairs are written only when they hold a value, and each one adds 2 to the
			// count. So a circle with neither pair writes 18 lines, and one with both writes 22.
			if(LineType.Data!= string.Empty)
			{
				sw.WriteLine(LineType.GCode);
				sw.WriteLine(LineType.Data);
				noflines+= 2;
			}
			if(Color.Data!= string.Empty)
			{
				sw.WriteLine(Color.GCode);
				sw.WriteLine(Color.Data);
				noflines+= 2;
			}
			sw.WriteLine(m_AcDbCircle.GCode);
			sw.WriteLine(m_AcDbCircle.Data);
			sw.WriteLine(m_X.GCode);
			sw.WriteLine(m_X.Data);
			sw.WriteLine(m_Y.GCode);
			sw.WriteLine(m_Y.Data);
			sw.WriteLine(m_Z.GCode);
			sw.WriteLine(m_Z.Data);
			sw.WriteLine(m_Radius.GCode);
			sw.WriteLine(m_Radius.Data);
			// These are the five pairs written just above: the circle marker, X, Y, Z and the
			// radius.
			noflines+= 10;
			return(noflines);
		}
	}

	/// <summary>
	/// DxfArc ｸﾗｽ(ARC、角度は度・反時計回り)
	/// </summary>
	public class DxfArc : DxfCircle
	{
		private DxfData m_AcDbArc= new DxfData("100", "AcDbArc");
		/// <summary>
		/// Angles are stored as the float's text with no conversion, so callers pass degrees
		/// measured counter-clockwise.
		/// </summary>
		private DxfData m_StartAngle= new DxfData("50", string.Empty);
		private DxfData m_EndAngle= new DxfData("51", string.Empty);

		public DxfArc()
		{
		}

		public DxfArc(int handle, string layer, string lineType, int color, PointF center, float radius,
			float startAngle, float endAngle)
			: base(handle, layer, lineType, color, center, radius)
		{
			m_StartAngle.Data= startAngle.ToString();
			m_EndAngle.Data= endAngle.ToString();
		}

		public DxfData AcDbArc
		{
			get{return(this.m_AcDbArc);}
		}

		public DxfData StartAngle
		{
			get{return(this.m_StartAngle);}
		}

		public DxfData EndAngle
		{
			get{return(this.m_EndAngle);}
		}
	}

	/// <summary>
	/// DxfCircleCollection ｸﾗｽ
	/// </summary>
	public class DxfCircleCollection : CollectionBase
	{
		private Dxf m_Dxf= null;

		public DxfCircleCollection(Dxf dxf)
		{
			m_Dxf= dxf;
		}

		public DxfCircle this[int index]
		{
			get{return((DxfCircle)List[index]);}
		}

		public void Add(string layer, string lineType, int color, PointF center, float radius)
		{
			// The counter is raised before use. If it stands at n, the new circle gets handle n+1
			// and the counter stays at n+1.
			m_Dxf.Handle++;
			List.Add(new DxfCircle(m_Dxf.Handle, layer, lineType, color, center, radius));
		}

		public int Write(StreamWriter sw)
		{
			int noflines= 0;
			try
			{
				for(int i= 0; i< Count; i++)
				{
					noflines+= ((DxfCircle)List[i]).WriteCircle(sw, "CIRCLE");
				}
				return(noflines);
			}
			catch(System.Exception exc)
			{
				throw(new ApplicationException(exc.Message + "\n(DxfCircleCollection.Write)", exc));
			}
		}
	}

	/// <summary>
	/// DxfArcCollection ｸﾗｽ
	/// </summary>
	public class DxfArcCollection : CollectionBase
	{
		private Dxf m_Dxf= null;

		public DxfArcCollection(Dxf dxf)
		{
			m_Dxf= dxf;
		}

		public DxfArc this[int index]
		{
			get{return((DxfArc)List[index]);}
		}

		public void Add(string layer, string lineType, int color, PointF center, float radius,
			float startAngle, float endAngle)
		{
			// Same numbering as circles: the arc takes the raised counter value as its handle.
			m_Dxf.Handle++;
			List.Add(new DxfArc(m_Dxf.Handle, layer, lineType, color, center, radius, startAngle, endAngle));
		}

		public int Write(StreamWriter sw)
		{
			int noflines= 0;
			try
			{
				for(int i= 0; i< Count; i++)
				{
					DxfArc arc= (DxfArc)List[i];
					// The circle part goes out under the "ARC" type, and the arc fields follow it.
					// An arc with no line type or color writes 8 + 10 + 6 = 24 lines.
					noflines+= arc.WriteCircle(sw, "ARC");
					sw.WriteLine(arc.AcDbArc.GCode);
					sw.WriteLine(arc.AcDbArc.Data);
					sw.WriteLine(arc.StartAngle.GCode);
					sw.WriteLine(arc.StartAngle.Data);
					sw.WriteLine(arc.EndAngle.GCode);
					sw.WriteLine(arc.EndAngle.Data);
					noflines+= 6;
				}
				return(noflines);
			}
			catch(System.Exception exc)
			{
				throw(new ApplicationException(exc.Message + "\n(DxfArcCollection.Write)", exc));
			}
		}
	}
}
