/*
 * Parses and rewrites the TABLES section, whose raw group-code/value pairs sit in the inherited
 * Data list. Analyze walks those pairs once, tracking the current table in m_Status. It turns each
 * BLOCK_RECORD, LTYPE and LAYER record into a typed object in its list; other tables are only
 * recognized. Write echoes Data back in order between a SECTION/TABLES header and ENDSEC,
 * returning the number of lines written. Just before the ENDTAB that closes the BLOCK_RECORD
 * table, it inserts the table entries of the dimension and hatching collections taken from the Dxf
 * given to the constructor. m_Status is shared by both methods and is never reset, so each starts
 * from whatever state the last run left.
 */
using System;

using System.IO;			//StreamWriter
using System.Collections;	//ArrayList

namespace SYRALIO
{
	public class DxfTables : DxfSectionBase
	{
		//ﾌﾟﾛﾊﾟﾃｨの参照宣言
		private DxfDimensionCollection m_Dimensions;
		private DxfHatchingCollection m_Hatchings;

		//ﾃｰﾌﾞﾙ断片（作図ﾃﾞｰﾀ文字列ﾘｽﾄ）の作成
		private ArrayList m_BlockRecord= new ArrayList();		//ﾌﾞﾛｯｸ名のﾘｽﾄの作成
		private ArrayList m_LineType= new ArrayList();			//線種名のﾘｽﾄの作成
		private ArrayList m_Layer= new ArrayList();				//ﾚｲﾔ名のﾘｽﾄの作成

		/// <summary>
		/// The table the walk is currently inside. Analyze stores records only for BlockRecord,
		/// LineType and Layer.
		/// </summary>
		private enum StatusEnum
		{
			Neutral= 0,
			ApplicationId= 1,
			BlockRecord= 2,
			DimensionStyle= 3,
			LineType= 4,
			Layer= 5,
			Style= 6,
			Ucs= 7,
			View= 8,
			ViewPort= 9,
		}
		private StatusEnum m_Status= StatusEnum.Neutral;

		//非保護ｺﾝｽﾄﾗｸﾀの宣言
		public DxfTables(Dxf dxf)
		{
			// Keeps references to the two block collections, so Write uses whatever they hold when
			// it runs, not when this object was built.
			m_Dimensions= dxf.Blocks.Dimensions;
			m_Hatchings= dxf.Blocks.Hatchings;
		}

		//ﾌﾟﾛﾊﾟﾃｨの作成
		//ﾌﾞﾛｯｸ名ﾌﾟﾛﾊﾟﾃｨを宣言
		public ArrayList BlockRecord
		{
			get{return(this.m_BlockRecord);}
			set{this.m_BlockRecord= value;}
		}

		//線種名ﾌﾟﾛﾊﾟﾃｨを宣言
		public ArrayList LineType
		{
			get{return(this.m_LineType);}
			set{this.m_LineType= value;}
		}

		//ﾚｲﾔ名ﾌﾟﾛﾊﾟﾃｨを宣言
		public ArrayList Layer
		{
			get{return(this.m_Layer);}
			set{this.m_Layer= value;}
		}

		//ﾒｿｯﾄﾞの作成
		public void Analyze()
		{
			// index is the position, in the current table's list, of the record being filled.
			// readFlg is true from a record's "0" start until ENDTAB.
			string gcode= string.Empty;
			string data= string.Empty;
			int index= 0;
			bool readFlg= false;

			//ﾌﾞﾛｯｸ名，線種，ﾚｲﾔﾌﾟﾛﾊﾟﾃｨのｸﾘｱ
			m_BlockRecord.Clear();
			m_LineType.Clear();
			m_Layer.Clear();

			//ﾃｰﾌﾞﾙｾｸｼｮﾝの解析
			for(int lp1= 0; lp1< this.Data.Count; ++lp1)
			{
				gcode= ((DxfData)(this.Data[lp1])).GCode;
				data=  ((DxfData)(this.Data[lp1])).Data;

				//ﾃｰﾌﾞﾙの区別
				if(gcode== "2" && lp1> 0 && ((DxfData)(this.Data[lp1- 1])).Data== "TABLE")
				{
					// Only the code 2 right after a TABLE marker names a table, not a record's name.
					// Table names are matched case-insensitively here, and a code 2 value that
					// names no table leaves the state unchanged. Each new table resets index to
					// -1, so its first record brings it to 0.
					switch(data.ToUpper())
					{
					case "APPID":
						m_Status= StatusEnum.ApplicationId;
						index= -1;
						break;
					case "BLOCK_RECORD":
						m_Status= StatusEnum.BlockRecord;
						index= -1;
						break;
					case "DIMSTYLE":
						m_Status= StatusEnum.DimensionStyle;
						index= -1;
						break;
					case "LTYPE":
						m_Status= StatusEnum.LineType;
						index= -1;
						break;
					case "LAYER":
						m_Status= StatusEnum.Layer;
						index= -1;
						break;
					case "STYLE":
						m_Status= StatusEnum.Style;
						index= -1;
						break;
					case "UCS":
						m_Status= StatusEnum.Ucs;
						index= -1;
						break;
					case "VIEW":
						m_Status= StatusEnum.View;
						index= -1;
						break;
					case "VPORT":
						m_Status= StatusEnum.ViewPort;
						index= -1;
						break;
					}
				}
				else if(gcode== "0" && data== "ENDTAB")
				{
					// After ENDTAB, m_Status still names the finished table. Turning readFlg off
					// stops later pairs, such as the next "0 TABLE", from being written into that
					// table's last record.
					readFlg= false;
				}

				//ﾃｰﾌﾞﾙﾌﾟﾛﾊﾟﾃｨへの格納
				switch(m_Status)
				{
				case StatusEnum.BlockRecord:
					//ﾌﾞﾛｯｸ名ﾃｰﾌﾞﾙの登録
					if(gcode== "0" && data== "BLOCK_RECORD")
					{
						DxfBlockRecord blockRecord= new DxfBlockRecord();
						m_BlockRecord.Add(blockRecord);
						index++;
						readFlg= true;
					}
					else
					{
						if(readFlg)
						{
							// Only the handle (5) and name (2) are kept. Any other code in a block
							// record is dropped.
							switch(gcode)
							{
							case "5":
								((DxfBlockRecord)m_BlockRecord[index]).Handle.Data= data;
								break;
							case "2":
								((DxfBlockRecord)m_BlockRecord[index]).Name.Data= data;
								break;
							}
						}
					}
					break;
				// Dimension style and text style tables are recognized, but nothing from them is
				// stored.
				case StatusEnum.DimensionStyle:
					break;
				case StatusEnum.LineType:
					//線種名ﾃｰﾌﾞﾙの登録
					if(gcode== "0" && data== "LTYPE")
					{
						DxfLineType lineType= new DxfLineType();
						m_LineType.Add(lineType);
						index++;
						readFlg= true;
					}
					else
					{
						if(readFlg)
						{
							// Stores handle, name, description, item count and total length,
							// overwriting any earlier value in the same record.
							switch(gcode)
							{
							case "5":
								((DxfLineType)m_LineType[index]).Handle.Data= data;
								break;
							case "2":
								((DxfLineType)m_LineType[index]).Name.Data= data;
								break;
							case "3":
								((DxfLineType)m_LineType[index]).Description.Data= data;
								break;
							case "73":
								((DxfLineType)m_LineType[index]).NofItems.Data= data;
								break;
							case "40":
								((DxfLineType)m_LineType[index]).TotalLength.Data= data;
								break;
							// Codes 49 and 74 can occur once per dash, so they are appended to
							// lists instead of overwriting.
							case "49":
								((DxfLineType)m_LineType[index]).DashLength.Add(new DxfData(gcode, data));
								break;
							case "74":
								((DxfLineType)m_LineType[index]).Type.Add(new DxfData(gcode, data));
								break;
							}
						}
					}
					break;
				case StatusEnum.Layer:
					//ﾚｲﾔ名ﾃｰﾌﾞﾙの登録
					if(gcode== "0" && data== "LAYER")
					{
						// Example: in a LAYER table, the first "0 LAYER" makes index 0, so a
						// following "2 WALL" and "62 1" fill m_Layer[0]'s Name and Color. The next
						// "0 LAYER" moves on to index 1.
						DxfLayer layer= new DxfLayer();
						m_Layer.Add(layer);
						index++;
						readFlg= true;
					}
					else
					{
						if(readFlg)
						{
							switch(gcode)
							{
							// Only handle, name, colour (62) and line type (6) are kept for a
							// layer.
							case "5":
								((DxfLayer)m_Layer[index]).Handle.Data = data;
								break;
							case "2":
								((DxfLayer)m_Layer[index]).Name.Data= data;
								break;
							case "62":
								((DxfLayer)m_Layer[index]).Color.Data= data;
								break;
							case "6":
								((DxfLayer)m_Layer[index]).LineType.Data= data;
								break;
							}
						}
					}
					break;
				case StatusEnum.Style:
					break;
				}
			}
		}
		
		//書出しの作成
		public int Write(StreamWriter sw)
		{
			//ﾃｰﾌﾞﾙﾌﾞﾛｯｸﾃﾞｰﾀのﾗｲﾝ数をｶｳﾝﾄ
			int noflines= 0;

			try
			{
				//ﾃｰﾌﾞﾙﾌﾞﾛｯｸﾌﾟﾛﾊﾟﾃｨ出力
				sw.WriteLine("0");
				sw.WriteLine("SECTION");
				sw.WriteLine("2");
				sw.WriteLine("TABLES");

				// Counts the four header lines just written.
				noflines= 4;

				//ﾃｰﾌﾞﾙの書出し
				for(int lp1= 0; lp1<Data.Count; ++lp1)
				{
					string gcode= ((DxfData)Data[lp1]).GCode;
					string data=  ((DxfData)Data[lp1]).Data;

					//ﾃｰﾌﾞﾙの区別
					if(gcode== "2" && lp1> 0 && ((DxfData)Data[lp1- 1]).Data== "TABLE")
					{
						// Unlike Analyze, names are matched case-sensitively here. index and
						// readFlg are not needed because pairs are copied as they are.
						switch(data)
						{
						case "APPID":
							m_Status= StatusEnum.ApplicationId;
							break;
						case "BLOCK_RECORD":
							m_Status= StatusEnum.BlockRecord;
							break;
						case "DIMSTYLE":
							m_Status= StatusEnum.DimensionStyle;
							break;
						case "LTYPE":
							m_Status= StatusEnum.LineType;
							break;
						case "LAYER":
							m_Status= StatusEnum.Layer;
							break;
						case "STYLE":
							m_Status= StatusEnum.Style;
							break;
						case "UCS":
							m_Status= StatusEnum.Ucs;
							break;
						case "VIEW":
							m_Status= StatusEnum.View;
							break;
						case "VPORT":
							m_Status= StatusEnum.ViewPort;
							break;
						}
					}

					//ﾌﾞﾛｯｸﾚｺｰﾄﾞのEOFﾃｰﾌﾞﾙ
					switch(this.m_Status)
					{
					// At the BLOCK_RECORD table's ENDTAB, dimension and hatching entries are
					// written before the ENDTAB pair itself, so they land inside that table. The
					// line counts returned by WriteTables are added to the total.
					case StatusEnum.BlockRecord:
						//ﾌﾞﾛｯｸのﾚｺｰﾄﾞの書出し
						if(gcode== "0" && data== "ENDTAB")
						{
							//寸法線ｽﾀｲﾙ名のﾚｺｰﾄﾞの書出し
							if(m_Dimensions.Count> 0)noflines+= m_Dimensions.WriteTables(sw);
								
							//塗りつぶし名のﾚｺｰﾄﾞの書出し
							if(m_Hatchings.Count> 0)noflines+= m_Hatchings.WriteTables(sw);

						}
						break;
					}

					//ﾚｺｰﾄﾞの書出し
					sw.WriteLine(gcode);
					sw.WriteLine(data);
					noflines+= 2;
				}

				//ﾃｰﾌﾞﾙﾌﾞﾛｯｸﾌﾟﾛﾊﾟﾃｨ出力
				sw.WriteLine("0");
				sw.WriteLine("ENDSEC");
				noflines+= 2;

				// Example: 10 pairs in Data with no dimensions or hatchings give 4 + 20 + 2 = 26
				// lines.
				return(noflines);
			}
			catch(System.Exception exc)
			{
				// Any failure, including an item in Data that is not a DxfData, is rethrown as
				// ApplicationException tagged with this method's name and wrapping the original.
				throw(new ApplicationException(exc.Message + "\n(DxfTables.Write)", exc));
			}
		}
	}
}
