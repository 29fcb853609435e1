/*
 * Models a table drawn as line and text figures. It holds cell texts, column widths, row heights,
 * alignments and line and text styles, and turns them into Lines and Strings placed from LeftTop,
 * with Y decreasing toward the bottom rows. The layout is filled either from a DataTable, whose
 * captions and cell values the constructors and SetTableSize copy in and measure, or from arrays
 * set directly, in which case SetTableSize only recomputes widths and extents. Text length is
 * estimated as half the text width per Shift_JIS byte, so a double-byte character counts a full
 * width. The DataTable is not serialized, and CreateDataTable rebuilds it from the texts on
 * demand.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// TableObject の概要の説明です。
	/// </summary>
	[Serializable()]
	public class TableObject
	{
		/// <summary>
		/// データテーブルの変更前イベントの定義
		/// </summary>
		public event EventHandler BeforeDataChange;

		/// <summary>
		/// データテーブルの変更後イベントの定義
		/// </summary>
		public event EventHandler DataChanged;

		/// <summary>
		/// Stays at -1 unless it is set, and Clone does not carry it over.
		/// </summary>
		private int m_Id = -1;
		private string m_Name = string.Empty;
		private string m_Tag = string.Empty;
		private string m_Layer = string.Empty;
		/// <summary>
		/// These row and column counts bound every layout loop. The arrays below must hold at least
		/// this many entries, because the count setters do not resize them.
		/// </summary>
		private int m_NofRow = 0;
		private int m_NofCol = 0;
		/// <summary>
		/// Kept out of serialization. The DataTable getter rebuilds it from m_Text and m_HeaderText
		/// when it is null.
		/// </summary>
		[NonSerialized()] private DataTable m_DataTable = null;
		private PointF m_LeftTop = PointF.Empty;
		/// <summary>
		/// Overall width and height. Only SetTableSize updates them: the width is the sum of the
		/// column widths, and the height is the header height plus the row heights.
		/// </summary>
		private float m_Length = 0;
		private float m_Height = 0;
		private float m_HeaderHeight = 5f;
		private float m_DefaultRowHeight = 5f;
		private float[] m_RowHeight = null;
		private float[] m_ColWidth = null;
		/// <summary>
		/// Padding added to each column's estimated text width. The DataTable branch of
		/// SetTableSize replaces it with TextSize.Width.
		/// </summary>
		private float m_Space = 4f;
		private string[] m_HeaderText = null;
		private string[,] m_Text = null;
		/// <summary>
		/// For each column, the longest estimated cell text length. SetTableSize fills it, and
		/// Texts uses it to line up left- or right-aligned cells.
		/// </summary>
		private float[] m_TextMax = null;
		private ContentAlignment[] m_HeaderTextAlign = null;
		private ContentAlignment[] m_TextAlign = null;
		private DashStyle m_OuterStyle = DashStyle.Solid;
		private DashStyle m_InnerStyle = DashStyle.Solid;
		private DashStyle m_HeaderHorizontalStyle = DashStyle.Solid;
		private DashStyle m_HeaderVerticalStyle = DashStyle.Solid;
		private float m_OuterWidth = 1;
		private float m_InnerWidth = 1;
		private float m_HeaderHorizontalWidth = 1;
		private float m_HeaderVerticalWidth = 1;
		private Color m_OuterColor = Color.Black;
		private Color m_InnerColor = Color.Black;

		private Color m_HeaderTextColor = Color.Black;
		private Color m_TextColor = Color.Black;
		/// <summary>
		/// Character cell size in drawing units. Width drives the length estimate, and Height sets
		/// the vertical placement of text.
		/// </summary>
		private SizeF m_HeaderTextSize = new SizeF(2.5f, 2.5f);
		private SizeF m_TextSize = new SizeF(2.5f, 2.5f);
		private Font m_HeaderFont = new Font("ＭＳ ゴシック", 9);
		private Font m_Font = new Font("ＭＳ ゴシック", 9);

		private HashtableEx m_Info = new HashtableEx();
		private bool m_HighLight = false;
		private bool m_Locked = false;
		private bool m_Visible = true;
		private bool m_Enabled = true;

		/// <summary>
		/// 標準コンストラクタ
		/// </summary>
		public TableObject()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dt">データテーブル</param>
		public TableObject(DataTable dt)
		{
			m_DataTable = dt;
			// The counts come from the table, and SetTableSize then builds every layout array from
			// its captions and cell values.
			m_NofRow = m_DataTable.Rows.Count;
			m_NofCol = m_DataTable.Columns.Count;
			SetTableSize();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dt">データテーブル</param>
		/// <param name="leftTop">左上点</param>
		public TableObject(DataTable dt, PointF leftTop)
		{
			m_DataTable = dt;
			m_LeftTop = leftTop;
			m_NofRow = m_DataTable.Rows.Count;
			m_NofCol = m_DataTable.Columns.Count;
			SetTableSize();
		}

		/// <summary>
		/// ID
		/// </summary>
		public int Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				m_Id = value;
			}
		}

		/// <summary>
		/// 名前
		/// </summary>
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		/// <summary>
		/// タグ
		/// </summary>
		public string Tag
		{
			get
			{
				return m_Tag;
			}
			set
			{
				m_Tag = value;
			}
		}

		/// <summary>
		/// 図層
		/// </summary>
		public string Layer
		{
			get
			{
				return m_Layer;
			}
			set
			{
				m_Layer = value;
			}
		}

		/// <summary>
		/// 移動禁止
		/// </summary>
		public bool Locked
		{
			get
			{
				return m_Locked;
			}
			set
			{
				m_Locked = value;
			}
		}

		/// <summary>
		/// 行数
		/// </summary>
		public int NofRow
		{
			get
			{
				return m_NofRow;
			}
			set
			{
				// Changing the count does not resize RowHeight or Text, so those must be replaced
				// to match before the table is drawn.
				m_NofRow = value;
			}
		}

		/// <summary>
		/// 列数
		/// </summary>
		public int NofCol
		{
			get
			{
				return m_NofCol;
			}
			set
			{
				m_NofCol = value;
			}
		}

		/// <summary>
		/// データテーブル
		/// </summary>
		public DataTable DataTable
		{
			get
			{
				// A table built from arrays, a deserialized table or a clone has no DataTable, so
				// the first read builds one from the texts.
				if (m_DataTable == null) CreateDataTable();

				return m_DataTable;
			}
			set
			{
				m_DataTable = value;
			}
		}

		/// <summary>
		/// 左上点
		/// </summary>
		public PointF LeftTop
		{
			get
			{
				return m_LeftTop;
			}
			set
			{
				m_LeftTop = value;
			}
		}

		/// <summary>
		/// 範囲寸法
		/// </summary>
		public SizeF Size
		{
			get
			{
				return new SizeF(m_Length, m_Height);
			}
		}

		/// <summary>
		/// 範囲図形
		/// </summary>
		public RectangleF Rectangle
		{
			get
			{
				// Built from LeftTop and Size, so it is only as current as the last SetTableSize
				// run.
				return new RectangleF(LeftTop, Size);
			}
		}

		/// <summary>
		/// ヘッダー高さ
		/// </summary>
		public float HeaderHeight
		{
			get
			{
				return m_HeaderHeight;
			}
			set
			{
				m_HeaderHeight = value;
			}
		}

		/// <summary>
		/// デフォルト行高さ
		/// </summary>
		public float DefaultRowHeight
		{
			get
			{
				return m_DefaultRowHeight;
			}
			set
			{
				m_DefaultRowHeight = value;
			}
		}

		/// <summary>
		/// 行高さ
		/// </summary>
		public float[] RowHeight
		{
			get
			{
				return m_RowHeight;
			}
			set
			{
				m_RowHeight = value;
			}
		}

		/// <summary>
		/// 列幅さ
		/// </summary>
		public float[] ColWidth
		{
			get
			{
				return m_ColWidth;
			}
			set
			{
				m_ColWidth = value;
			}
		}

		/// <summary>
		/// スペース
		/// </summary>
		public float Space
		{
			get
			{
				return m_Space;
			}
			set
			{
				m_Space = value;
			}
		}

		/// <summary>
		/// ヘッダーテキスト
		/// </summary>
		public string[] HeaderText
		{
			get
			{
				return m_HeaderText;
			}
			set
			{
				m_HeaderText = value;
			}
		}

		/// <summary>
		/// テキスト
		/// </summary>
		public string[,] Text
		{
			get
			{
				return m_Text;
			}
			set
			{
				m_Text = value;
			}
		}

		/// <summary>
		/// ヘッダーテキスト整列
		/// </summary>
		public ContentAlignment[] HeaderTextAlign
		{
			get
			{
				return m_HeaderTextAlign;
			}
			set
			{
				m_HeaderTextAlign = value;
			}
		}

		/// <summary>
		/// テキスト整列
		/// </summary>
		public ContentAlignment[] TextAlign
		{
			get
			{
				return m_TextAlign;
			}
			set
			{
				m_TextAlign = value;
			}
		}

		/// <summary>
		/// 外枠線種
		/// </summary>
		public DashStyle OuterStyle
		{
			get
			{
				return m_OuterStyle;
			}
			set
			{
				m_OuterStyle = value;
			}
		}

		/// <summary>
		/// 内枠線種
		/// </summary>
		public DashStyle InnerStyle
		{
			get
			{
				return m_InnerStyle;
			}
			set
			{
				m_InnerStyle = value;
			}
		}

		/// <summary>
		/// ヘッダー横線種
		/// </summary>
		public DashStyle HeaderHorizontalStyle
		{
			get
			{
				return m_HeaderHorizontalStyle;
			}
			set
			{
				m_HeaderHorizontalStyle = value;
			}
		}

		/// <summary>
		/// ヘッダー縦線種
		/// </summary>
		public DashStyle HeaderVerticalStyle
		{
			get
			{
				return m_HeaderVerticalStyle;
			}
			set
			{
				m_HeaderVerticalStyle = value;
			}
		}

		/// <summary>
		/// 外枠線幅
		/// </summary>
		public float OuterWidth
		{
			get
			{
				return m_OuterWidth;
			}
			set
			{
				m_OuterWidth = value;
			}
		}

		/// <summary>
		/// 内枠線幅
		/// </summary>
		public float InnerWidth
		{
			get
			{
				return m_InnerWidth;
			}
			set
			{
				m_InnerWidth = value;
			}
		}

		/// <summary>
		/// ヘッダー横線幅
		/// </summary>
		public float HeaderHorizontalWidth
		{
			get
			{
				return m_HeaderHorizontalWidth;
			}
			set
			{
				m_HeaderHorizontalWidth = value;
			}
		}

		/// <summary>
		/// ヘッダー縦線幅
		/// </summary>
		public float HeaderVerticalWidth
		{
			get
			{
				return m_HeaderVerticalWidth;
			}
			set
			{
				m_HeaderVerticalWidth = value;
			}
		}

		/// <summary>
		/// 外枠線色
		/// </summary>
		public Color OuterColor
		{
			get
			{
				return m_OuterColor;
			}
			set
			{
				m_OuterColor = value;
			}
		}

		/// <summary>
		/// 内枠線色
		/// </summary>
		public Color InnerColor
		{
			get
			{
				return m_InnerColor;
			}
			set
			{
				m_InnerColor = value;
			}
		}

		/// <summary>
		/// ヘッダーテキスト寸法
		/// </summary>
		public SizeF HeaderTextSize
		{
			get
			{
				return m_HeaderTextSize;
			}
			set
			{
				// This re-runs SetTableSize. When a DataTable is attached, all texts, widths,
				// heights and alignments are rebuilt from it, replacing any that were set by hand.
				m_HeaderTextSize = value;
				SetTableSize();
			}
		}

		/// <summary>
		/// テキスト寸法
		/// </summary>
		public SizeF TextSize
		{
			get
			{
				return m_TextSize;
			}
			set
			{
				m_TextSize = value;
				SetTableSize();
			}
		}

		/// <summary>
		/// ヘッダーフォント
		/// </summary>
		public Font HeaderFont
		{
			get
			{
				return m_HeaderFont;
			}
			set
			{
				m_HeaderFont = value;
			}
		}

		/// <summary>
		/// フォント
		/// </summary>
		public Font Font
		{
			get
			{
				return m_Font;
			}
			set
			{
				m_Font = value;
			}
		}

		/// <summary>
		/// ヘッダーテキスト色
		/// </summary>
		public Color HeaderTextColor
		{
			get
			{
				return m_HeaderTextColor;
			}
			set
			{
				m_HeaderTextColor = value;
			}
		}

		/// <summary>
		/// テキスト色
		/// </summary>
		public Color TextColor
		{
			get
			{
				return m_TextColor;
			}
			set
			{
				m_TextColor = value;
			}
		}

		/// <summary>
		/// 図面情報
		/// </summary>
		public HashtableEx Info
		{
			get
			{
				return m_Info;
			}
			set
			{
				m_Info = value;
			}
		}

		/// <summary>
		/// HighLight
		/// </summary>
		[Browsable(false)]
		public bool HighLight
		{
			get
			{
				return m_HighLight;
			}
			set
			{
				m_HighLight = value;
			}
		}

		/// <summary>
		/// Visible
		/// </summary>
		public bool Visible
		{
			get
			{
				return m_Visible;
			}
			set
			{
				m_Visible = value;
			}
		}

		/// <summary>
		/// Enabled
		/// </summary>
		public bool Enabled
		{
			get
			{
				return m_Enabled;
			}
			set
			{
				m_Enabled = value;
			}
		}
		#region 変換

		/// <summary>
		/// ラインの取得
		/// </summary>
		public Lines OuterLines
		{
			get
			{
				// Traces the four edges from LeftTop in the order top, right, bottom, left, each
				// ending where the next begins. They use m_Length and m_Height as SetTableSize
				// last computed them.
				Lines lines = new Lines();

				PointF start = m_LeftTop;
				PointF end = new PointF(m_LeftTop.X+ m_Length, m_LeftTop.Y);
				LineObject line = new LineObject(start, end, m_Name, m_OuterColor, m_OuterWidth, m_OuterStyle, m_Layer);
				lines.Add(line);

				start = end;
				end = new PointF(m_LeftTop.X + m_Length, m_LeftTop.Y - m_Height);
				line = new LineObject(start, end, m_Name, m_OuterColor, m_OuterWidth, m_OuterStyle, m_Layer);
				lines.Add(line);

				start = end;
				end = new PointF(m_LeftTop.X, m_LeftTop.Y - m_Height);
				line = new LineObject(start, end, m_Name, m_OuterColor, m_OuterWidth, m_OuterStyle, m_Layer);
				lines.Add(line);

				start = end;
				end = m_LeftTop;
				line = new LineObject(start, end, m_Name, m_OuterColor, m_OuterWidth, m_OuterStyle, m_Layer);
				lines.Add(line);

				return lines;
			}
		}

		/// <summary>
		/// ラインの取得
		/// </summary>
		public Lines InnerLines
		{
			get
			{
				Lines lines = new Lines();

				// The first line separates the header from the body and uses the header-horizontal
				// width and style.
				PointF start = new PointF(m_LeftTop.X, m_LeftTop.Y - m_HeaderHeight);
				PointF end = new PointF(m_LeftTop.X + m_Length, m_LeftTop.Y - m_HeaderHeight);
				LineObject line = new LineObject(start, end, m_Name, m_InnerColor, m_HeaderHorizontalWidth, m_HeaderHorizontalStyle, m_Layer);
				lines.Add(line);

				float y = m_LeftTop.Y - m_HeaderHeight;
				// Adds one line under each row, so the last one lies on the bottom edge. For
				// example, with a top at Y 100, a header of 5 and rows of 5 and 6, the header line
				// falls at 95 and these lines at 90 and 84.
				for (int r = 0; r < m_NofRow; r++)
				{
					y -= m_RowHeight[r];
					start = new PointF(m_LeftTop.X, y);
					end = new PointF(m_LeftTop.X + m_Length, y);
					line = new LineObject(start, end, m_Name, m_InnerColor, m_InnerWidth, m_InnerStyle, m_Layer);
					lines.Add(line);
				}

				float x = m_LeftTop.X;
				// Adds one line after each column, so the last one lies on the right edge. The
				// line after column 0 uses the header-vertical width and style; for example,
				// widths 12 and 8 from X 0 give X 12 in the header style and X 20 in the inner
				// style.
				for (int c = 0; c < m_NofCol; c++)
				{
					x += m_ColWidth[c];
					start = new PointF(x, m_LeftTop.Y);
					end = new PointF(x, m_LeftTop.Y - m_Height);
					if (c == 0) line = new LineObject(start, end, m_Name, m_InnerColor, m_HeaderVerticalWidth, m_HeaderVerticalStyle, m_Layer);
					else line = new LineObject(start, end, m_Name, m_InnerColor, m_InnerWidth, m_InnerStyle, m_Layer);
					lines.Add(line);
				}

				return lines;
			}
		}

		/// <summary>
		/// ヘッダーテキストの取得
		/// </summary>
		public Strings HeaderTexts
		{
			get
			{
				Strings texts = new Strings();

				// Y is the header's middle raised by half the header text height, and every header
				// cell uses this same anchor.
				float y = m_LeftTop.Y - m_HeaderHeight / 2 + m_HeaderTextSize.Height / 2;
				float width = 0;
				for (int c = 0; c < m_NofCol; c++)
				{
					string text = m_HeaderText[c];
					// Estimated drawn length is half the text width per Shift_JIS byte. With width
					// 2.5, "AB" (2 bytes) gives 2.5, and so does one double-byte character.
					float length = 0.5f * m_HeaderTextSize.Width * Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
					// Text is centred by default. MiddleLeft starts Space/2 inside the column,
					// MiddleRight ends Space/2 before its right edge, and any other alignment
					// stays centred. For example, a column at X 0 of width 20, with length 5 and
					// Space 4, gives 7.5 centred, 2 left and 13 right.
					float x = m_LeftTop.X + width + m_ColWidth[c] / 2 - length / 2;
					if (m_HeaderTextAlign[c] == ContentAlignment.MiddleLeft)
					{
						x = m_LeftTop.X + width + m_Space / 2;
					}
					else if (m_HeaderTextAlign[c] == ContentAlignment.MiddleRight)
					{
						x = m_LeftTop.X + width + m_ColWidth[c] - m_Space / 2 - length;
					}
					PointF start = new PointF(x, y);
					StringObject st = new StringObject(text, start, 0, m_HeaderFont, m_HeaderTextColor, m_Layer);
					texts.Add(st);
					width += m_ColWidth[c];
				}

				return texts;
			}
		}

		/// <summary>
		/// テキストの取得
		/// </summary>
		public Strings Texts
		{
			get
			{
				Strings texts = new Strings();

				float height = 0;
				for (int r = 0; r < m_NofRow; r++)
				{
					float width = 0;
					// Each row's Y is the row's middle raised by half the header text height. Rows
					// are stacked below the header by the running height.
					float y = m_LeftTop.Y - m_HeaderHeight - height - m_RowHeight[r] / 2 + m_HeaderTextSize.Height / 2;
					for (int c = 0; c < m_NofCol; c++)
					{
						string text = m_Text[r, c] ?? string.Empty;
						// A null cell text, such as one left from DBNull in a data table, is
						// drawn as an empty string.
						float length = 0.5f * m_TextSize.Width * Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
						// Left and right alignment anchor on the column's widest text rather than
						// its edges, so aligned cells form a block centred in the column. For
						// example, a column at X 0 of width 20, with TextMax 10 and length 4,
						// gives 8 centred, 5 left and 11 right.
						float x = m_LeftTop.X + width + m_ColWidth[c] / 2 - length / 2;
						if (m_TextAlign[c] == ContentAlignment.MiddleLeft)
						{
							x = m_LeftTop.X + width + m_ColWidth[c] / 2 - m_TextMax[c] / 2;
						}
						else if (m_TextAlign[c] == ContentAlignment.MiddleRight)
						{
							x = m_LeftTop.X + width + m_ColWidth[c] / 2 + m_TextMax[c] / 2 - length;
						}
						PointF start = new PointF(x, y);
						StringObject st = new StringObject(text, start, 0, m_Font, m_TextColor, m_Layer);
						texts.Add(st);
						width += m_ColWidth[c];
					}
					// Height grows row by row, so each next row's middle sits below the rows
					// already placed.
					height += m_RowHeight[r];
				}

				return texts;
			}
		}

		#endregion

		/// <summary>
		/// 複製
		/// </summary>
		/// <returns></returns>
		public TableObject Clone()
		{
			// Id, DefaultRowHeight, Space, HighLight, Visible and Enabled are not copied, so the
			// copy keeps its own defaults for them.
			TableObject table = new TableObject();

			table.Name = m_Name;
			table.Tag = m_Tag;
			table.Layer = m_Layer;
			table.Locked = m_Locked;
			table.NofRow = m_NofRow;
			table.NofCol = m_NofCol;
			table.LeftTop = m_LeftTop;
			table.HeaderHeight = m_HeaderHeight;
			// Arrays and Info are duplicated for the copy; fonts are shared, and the data table
			// is not carried across.
			table.RowHeight = m_RowHeight == null ? null : (float[])m_RowHeight.Clone();
			table.ColWidth = m_ColWidth == null ? null : (float[])m_ColWidth.Clone();
			table.HeaderText = m_HeaderText == null ? null : (string[])m_HeaderText.Clone();
			table.Text = m_Text == null ? null : (string[,])m_Text.Clone();
			table.HeaderTextAlign = m_HeaderTextAlign == null ? null : (ContentAlignment[])m_HeaderTextAlign.Clone();
			table.TextAlign = m_TextAlign == null ? null : (ContentAlignment[])m_TextAlign.Clone();
			table.OuterStyle = m_OuterStyle;
			table.InnerStyle = m_InnerStyle;
			table.HeaderHorizontalStyle = m_HeaderHorizontalStyle;
			table.HeaderVerticalStyle = m_HeaderVerticalStyle;
			table.OuterWidth = m_OuterWidth;
			table.InnerWidth = m_InnerWidth;
			table.HeaderHorizontalWidth = m_HeaderHorizontalWidth;
			table.HeaderVerticalWidth = m_HeaderVerticalWidth;
			table.OuterColor = m_OuterColor;
			table.InnerColor = m_InnerColor;
			table.HeaderTextColor = m_HeaderTextColor;
			table.TextColor = m_TextColor;
			// Setting these runs SetTableSize on the copy, which has no data table, so the copy's
			// width and alignment arrays are rewritten and its alignments reset to centred.
			table.HeaderTextSize = m_HeaderTextSize;
			table.TextSize = m_TextSize;
			table.HeaderFont = m_HeaderFont;
			table.Font = m_Font;
			table.Info = m_Info.Clone();

			return table;
		}

		/// <summary>
		/// テーブル寸法設定
		/// </summary>
		private void SetTableSize()
		{
			// m_TextMax is rebuilt from zero on each call. The height starts from the header
			// height as it stands on entry.
			m_TextMax = new float[m_NofCol];
			m_Height = m_HeaderHeight;
			m_Length = 0;

			// Widths come from GetColWidth before either branch runs, so each column is at least
			// 10 plus Space wide.
			float[] colwidth = GetColWidth();

			// 寸法のみ
			if (m_DataTable == null)
			{
				// The existing RowHeight, Text and HeaderText are kept. Only column widths, the
				// total extents and m_TextMax are recomputed, and every alignment is reset to
				// MiddleCenter.
				for (int c = 0; c < m_NofCol; c++)
				{
					m_ColWidth[c] = colwidth[c] + m_Space;
					m_Length += m_ColWidth[c];
					m_HeaderTextAlign[c] = ContentAlignment.MiddleCenter;
					m_TextAlign[c] = ContentAlignment.MiddleCenter;
				}

				for (int r = 0; r < m_NofRow; r++)
				{
					m_Height += m_RowHeight[r];
					for (int c = 0; c < m_NofCol; c++)
					{
						// A null cell counts as empty, so it leaves m_TextMax unchanged.
						float length = 0.5f * m_TextSize.Width * Encoding.GetEncoding("Shift_JIS").GetByteCount(m_Text[r, c] ?? string.Empty);
						if (length > m_TextMax[c]) m_TextMax[c] = length;
					}
				}
			}
			// データテーブル
			else
			{
				// All arrays are replaced with fresh ones sized to the table, so any texts,
				// heights and alignments set earlier by hand are lost.
				m_HeaderText = new string[m_NofCol];
				m_Text = new string[m_NofRow, m_NofCol];
				m_HeaderTextAlign = new ContentAlignment[m_NofCol];
				m_TextAlign = new ContentAlignment[m_NofCol];
				m_RowHeight = new float[m_NofRow];
				m_ColWidth = new float[m_NofCol];
				// Heights and padding come from the text sizes. With the default 2.5 by 2.5, rows
				// and header become 5.5 high and Space becomes 2.5.
				m_DefaultRowHeight = m_TextSize.Height + 3;
				m_HeaderHeight = m_HeaderTextSize.Height + 3;
				m_Space = m_TextSize.Width;
				for (int r = 0; r < m_NofRow; r++)
				{
					m_RowHeight[r] = m_DefaultRowHeight;
					m_Height += m_RowHeight[r];
				}
				for (int c = 0; c < m_NofCol; c++)
				{
					m_ColWidth[c] = colwidth[c] + m_Space;
					m_Length += m_ColWidth[c];
					// The header text is the column Caption, which a DataColumn reports as its
					// ColumnName when no caption was set.
					m_HeaderText[c] = m_DataTable.Columns[c].Caption;
					m_HeaderTextAlign[c] = ContentAlignment.MiddleCenter;
					m_TextAlign[c] = ContentAlignment.MiddleCenter;
				}
				for (int r = 0; r < m_NofRow; r++)
				{
					DataRow row = m_DataTable.Rows[r];
					for (int c = 0; c < m_NofCol; c++)
					{
						DataColumn col = m_DataTable.Columns[c];
						// A DBNull cell leaves its m_Text entry null and adds nothing to
						// m_TextMax.
						if (row[col] != System.DBNull.Value)
						{
							m_Text[r, c] = row[col].ToString();
							float length = 0.5f * m_TextSize.Width * Encoding.GetEncoding("Shift_JIS").GetByteCount(m_Text[r, c]);
							if (length > m_TextMax[c]) m_TextMax[c] = length;
						}
					}
				}
			}
		}

		/// <summary>
		/// 列幅寸法の取得
		/// </summary>
		private float[] GetColWidth()
		{
			float[] width = new float[m_NofCol];
			for (int c = 0; c < m_NofCol; c++)
			{
				// Every column starts at a minimum of 10 and is widened only when a header or cell
				// estimate is longer.
				width[c] = 10;
			}

			// 寸法のみ
			if (m_DataTable == null)
			{
				for (int c = 0; c < m_NofCol; c++)
				{
					string header = m_HeaderText[c];
					float length = 0.5f * m_HeaderTextSize.Width * Encoding.GetEncoding("Shift_JIS").GetByteCount(header);
					if (length > width[c]) width[c] = length;
					for (int r = 0; r < m_NofRow; r++)
					{
						string text = m_Text[r, c] ?? string.Empty;
						length = 0.5f * m_TextSize.Width * Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
						if (length > width[c]) width[c] = length;
					}
				}
			}
			// データテーブル
			else
			{
				// Captions are measured inside the row loop, so a table with no rows keeps every
				// width at 10. For example, text width 2.5 and a 10-byte value give 12.5, which
				// becomes a column width of 15 with Space 2.5.
				for (int r = 0; r < m_DataTable.Rows.Count; r++)
				{
					DataRow row = m_DataTable.Rows[r];
					for (int c=0; c < m_DataTable.Columns.Count; c++)
					{
						DataColumn col = m_DataTable.Columns[c];
						if (row[col] != System.DBNull.Value)
						{
							string data = row[col].ToString();
							float length = 0.5f * m_TextSize.Width * Encoding.GetEncoding("Shift_JIS").GetByteCount(data);
							if (length > width[c]) width[c] = length;
						}
						if (col.Caption != string.Empty)
						{
							float length = 0.5f * m_HeaderTextSize.Width * Encoding.GetEncoding("Shift_JIS").GetByteCount(col.Caption);
							if (length > width[c]) width[c] = length;
						}
					}
				}
			}

			return width;
		}

		#region データテーブル作成

		/// <summary>
		/// データテーブルの作成
		/// </summary>
		public void CreateDataTable()
		{
			DataColumn col = null;

			try
			{
				m_DataTable = new DataTable();

				// A column becomes a bool column only when every row's text is TRUE or FALSE, in
				// any letter case. With no rows, no column qualifies, because the last-row check
				// is never reached.
				List<int> boolnum = new List<int>();
				for (int c = 0; c < m_NofCol; c++)
				{
					for (int r = 0; r < m_NofRow; r++)
					{
						if (m_Text[r, c].ToString().ToUpper() != "TRUE" && m_Text[r, c].ToString().ToUpper() != "FALSE")
						{
							break;
						}
						if (r == m_NofRow - 1) boolnum.Add(c);
					}
				}

				// カラムの作成
				for (int c = 0; c < m_NofCol; c++)
				{
					// Columns are named Col0, Col1 and so on, with the header text as their
					// caption.
					if (!boolnum.Contains(c)) col = new DataColumn("Col" + c.ToString(), typeof(string));
					else col = new DataColumn("Col" + c.ToString(), typeof(bool));
					col.Caption = m_HeaderText[c];
					m_DataTable.Columns.Add(col);
				}

				// 行の追加
				for (int r = 0; r < m_NofRow; r++)
				{
					DataRow row = m_DataTable.NewRow();
					for (int c = 0; c < m_NofCol; c++)
					{
						col = m_DataTable.Columns[c];
						row[col] = m_Text[r, c];
					}
					m_DataTable.Rows.Add(row);
				}
			}
			catch (Exception ex)
			{
				// Any failure is rethrown as an ApplicationException that carries only the
				// original message.
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				// オブジェクトの後始末
				if (col != null) col.Dispose();
			}
		}
		#endregion
	}
}
