/*
 * Reads a DXF file as pairs of lines, a group code and then a value, and files each pair under the
 * section opened by the last SECTION marker. Pairs outside a known section are dropped. After
 * reading, the tables section is analyzed. Write emits the header, the classes section only if any
 * pairs were read, then tables, blocks, entities and objects, then EOF, and returns the total line
 * count. The handle counter is shared with the section objects through this instance. Both reading
 * and writing use Shift_JIS.
 */
using System;
using System.IO;			//StreamReader, StreamWriter
using System.Text;			//Encoding
using System.Globalization;	//NumberStyles

namespace SYRALIO
{
	/// <summary>
	/// Dxf ｸﾗｽ(DXF 図面全体)
	/// 図枠ﾌｧｲﾙ(ﾃﾝﾌﾟﾚｰﾄ)を Read で各ｾｸｼｮﾝに読込み、追加した図形と合せて Write で書出す。
	/// </summary>
	public class Dxf
	{
		private string m_ClassName= "Dxf";

		/// <summary>
		/// ﾊﾝﾄﾞﾙ(追加するｵﾌﾞｼﾞｪｸﾄごとに ++ して使う)。
		/// 図枠ﾌｧｲﾙのﾊﾝﾄﾞﾙは FF 以下とし、追加分は 100 から振る。
		/// </summary>
		private int m_Handle= 0xFF;
		private int m_HatchIndex= 0;					//塗りつぶしﾌﾞﾛｯｸ名の連番
		private float m_Scale= 1f;						//縮尺(文字高さ等に掛ける)
		private string m_DimensionStyle= "Standard";	//寸法ｽﾀｲﾙ名
		private bool m_DimensionUseText= false;		//寸法文字を TEXT で出力

		//ｾｸｼｮﾝ
		private DxfHeader m_Header;
		private DxfSectionBase m_Classes;
		private DxfBlocks m_Blocks;
		private DxfTables m_Tables;
		private DxfEntities m_Entities;
		private DxfObjects m_Objects;

		//解析状況
		private StatusEnum m_Status= StatusEnum.Neutral;

		public Dxf()
		{
			m_Header= new DxfHeader();
			m_Classes= new DxfSectionBase();
			// DxfTables takes its collections from Blocks, so Blocks comes first.
			m_Blocks= new DxfBlocks(this);
			m_Tables= new DxfTables(this);
			m_Entities= new DxfEntities(this);
			m_Objects= new DxfObjects();
		}

		#region ﾌﾟﾛﾊﾟﾃｨ

		public int Handle
		{
			get{return(this.m_Handle);}
			set{this.m_Handle= value;}
		}

		public int HatchIndex
		{
			get{return(this.m_HatchIndex);}
			set{this.m_HatchIndex= value;}
		}

		public float Scale
		{
			get{return(this.m_Scale);}
			set{this.m_Scale= value;}
		}

		public string DimensionStyle
		{
			get{return(this.m_DimensionStyle);}
			set{this.m_DimensionStyle= value;}
		}

		public bool DimensionUseText
		{
			get{return(this.m_DimensionUseText);}
			set
			{
				this.m_DimensionUseText= value;
				//寸法ｺﾚｸｼｮﾝの出力ﾓｰﾄﾞも合せる
				m_Blocks.Dimensions.UseText= value;
			}
		}

		public DxfHeader Header
		{
			get{return(this.m_Header);}
		}

		public DxfTables Tables
		{
			get{return(this.m_Tables);}
		}

		public DxfBlocks Blocks
		{
			get{return(this.m_Blocks);}
		}

		public DxfEntities Entities
		{
			get{return(this.m_Entities);}
		}

		public DxfObjects Objects
		{
			get{return(this.m_Objects);}
		}

		/// <summary>
		/// Holds the last section being read or completed; it becomes CompleteAll only once a whole
		/// Read succeeds.
		/// </summary>
		public StatusEnum Status
		{
			get{return(this.m_Status);}
		}

		#endregion

		#region 読込み

		/// <summary>
		/// DXF ﾌｧｲﾙを読込み、ｾｸｼｮﾝごとに DxfData の組として格納する。
		/// </summary>
		public void Read(string fileName)
		{
			// All six sections are emptied first, so a second Read replaces the earlier content
			// instead of appending to it.
			try
			{
				//読込み済みの内容は置換える
				m_Header.Data.Clear();
				m_Classes.Data.Clear();
				m_Tables.Data.Clear();
				m_Blocks.Data.Clear();
				m_Entities.Data.Clear();
				m_Objects.Data.Clear();

				using(StreamReader sr= new StreamReader(fileName, GetEncoding()))
				{
					DxfSectionBase section= null;
					string gcode;
					// Each pass consumes two lines; a group code with no value line after it ends
					// the read quietly.
					while((gcode= sr.ReadLine())!= null)
					{
						string data= sr.ReadLine();
						if(data== null)break;
						gcode= gcode.Trim();

						// Only the group code is trimmed for storage; the value is trimmed just
						// for these marker tests and is stored with its spacing.
						if(gcode== "0" && data.Trim()== "EOF")
						{
							break;
						}
						else if(gcode== "0" && data.Trim()== "SECTION")
						{
							//ｾｸｼｮﾝ名
							sr.ReadLine();
							// The line after SECTION is the group-code line of the name pair and
							// is skipped unchecked. An unrecognized name gives a null section, so
							// its pairs are ignored until ENDSEC.
							string name= sr.ReadLine();
							section= GetSection(name== null ? string.Empty : name.Trim());
							continue;
						}
						else if(gcode== "0" && data.Trim()== "ENDSEC")
						{
							if(section!= null)SetComplete(section);
							section= null;
							continue;
						}

						//未対応のｾｸｼｮﾝ(THUMBNAILIMAGE等)は読み飛ばす
						if(section!= null)
						{
							section.Data.Add(new DxfData(gcode, data));
							// Counts file lines, two per stored pair.
							section.NofLines+= 2;
						}
					}
				}

				//ﾃｰﾌﾞﾙの解析
				m_Tables.Analyze();
				// If any step throws, Status keeps the value reached before the failure.
				m_Status= StatusEnum.CompleteAll;
			}
			catch(System.Exception exc)
			{
				// The inner exception is kept, and the method name is appended to the message.
				throw(new ApplicationException(exc.Message + "\n(" + m_ClassName + ".Read)", exc));
			}
		}

		private DxfSectionBase GetSection(string name)
		{
			// Section names match without regard to case.
			switch(name.ToUpper())
			{
			case "HEADER":
				m_Status= StatusEnum.ReadHeader;
				return(m_Header);
			case "CLASSES":
				m_Status= StatusEnum.ReadClasses;
				return(m_Classes);
			case "TABLES":
				m_Status= StatusEnum.ReadTables;
				return(m_Tables);
			case "BLOCKS":
				m_Status= StatusEnum.ReadBlocks;
				return(m_Blocks);
			case "ENTITIES":
				m_Status= StatusEnum.ReadEntities;
				return(m_Entities);
			case "OBJECTS":
				m_Status= StatusEnum.ReadObjects;
				return(m_Objects);
			}
			return(null);
		}

		private void SetComplete(DxfSectionBase section)
		{
			if(section== m_Header)m_Status= StatusEnum.CompleteHeader;
			else if(section== m_Classes)m_Status= StatusEnum.CompleteClasses;
			else if(section== m_Tables)m_Status= StatusEnum.CompleteTables;
			else if(section== m_Blocks)m_Status= StatusEnum.CompleteBlocks;
			else if(section== m_Entities)m_Status= StatusEnum.CompleteEntities;
			else if(section== m_Objects)m_Status= StatusEnum.CompleteObjects;
		}

		#endregion

		#region 書出し

		/// <summary>
		/// 読込んだｾｸｼｮﾝと追加した図形を DXF ﾌｧｲﾙに書出し、書いた行数を返す。
		/// </summary>
		public int Write(string fileName)
		{
			int noflines= 0;
			try
			{
				//ﾊﾝﾄﾞﾙの開始番号は使用済みの次
				int seed= m_Handle+ 1;
				int readSeed;
				// The seed is the larger of m_Handle+1 and a $HANDSEED that parses as hex. For
				// example, m_Handle 0x1A3 gives 0x1A4, and a header seed of "2B0" wins and is
				// written back as "2B0". If the value does not parse, m_Handle+1 is used.
				if(int.TryParse(m_Header.GetData("$HANDSEED"), NumberStyles.HexNumber, null, out readSeed)
					&& readSeed> seed)seed= readSeed;
				m_Header.HandSeed= Convert.ToString(seed, 16).ToUpper();

				using(StreamWriter sw= new StreamWriter(fileName, false, GetEncoding()))
				{
					noflines+= m_Header.Write(sw);
					// Only the classes section is written here; the other sections write
					// themselves and report their own line counts.
					if(m_Classes.Data.Count> 0)noflines+= WriteSection(sw, "CLASSES", m_Classes);
					noflines+= m_Tables.Write(sw);
					noflines+= m_Blocks.Write(sw);
					noflines+= m_Entities.Write(sw);
					noflines+= m_Objects.Write(sw);
					// The closing marker adds two lines to the returned count.
					sw.WriteLine("0");
					sw.WriteLine("EOF");
					noflines+= 2;
				}
				return(noflines);
			}
			catch(System.Exception exc)
			{
				throw(new ApplicationException(exc.Message + "\n(" + m_ClassName + ".Write)", exc));
			}
		}

		private int WriteSection(StreamWriter sw, string name, DxfSectionBase section)
		{
			sw.WriteLine("0");
			sw.WriteLine("SECTION");
			sw.WriteLine("2");
			sw.WriteLine(name);
			for(int i= 0; i< section.Data.Count; i++)
			{
				sw.WriteLine(((DxfData)section.Data[i]).GCode);
				sw.WriteLine(((DxfData)section.Data[i]).Data);
			}
			sw.WriteLine("0");
			sw.WriteLine("ENDSEC");
			// The count is four opening lines, two closing lines and two per pair; for example, 10
			// pairs give 26.
			return(section.Data.Count* 2+ 6);
		}

		#endregion

		/// <summary>
		/// 日本語の DXF(ANSI_932)として読み書きする。
		/// </summary>
		private static Encoding GetEncoding()
		{
			return(Encoding.GetEncoding("Shift_JIS"));
		}
	}
}
