/*
 * Holds the table drawing objects in a CollectionBase list and turns their per-table data events
 * into collection-level BeforeChange and Changed events, so a listener subscribes once instead of
 * to each table. Adding, replacing and removing go through methods that raise BeforeChange before
 * the list is touched and Changed after it. Bulk helpers set Enabled, Locked or Visible on every
 * table, and some can be limited to one layer. Clone builds a separate collection with rebuilt
 * tables. The Get* methods flatten the tables into several DataTables that share an "Index" column
 * holding each table's position in this collection, so rows can be joined back to their table.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;

namespace SYRALIO
{
	/// <summary>
	/// 表オブジェクトのコレクションです。
	/// </summary>
	public class Tables : CollectionBase
	{
		// クラス名
		private const string m_ClassName = "Tables";

		#region プロパティ

		/// <summary>
		/// Indexer by position; the setter raises BeforeChange before the swap and Changed after
		/// it, and moves the data event handlers from the replaced table to the new one.
		/// </summary>
		public TableObject this[int index]
		{
			get { return (TableObject)base.List[index]; }
			set
			{
				this.OnBeforeChange();
				TableObject oldTable = (TableObject)base.List[index];
				if(oldTable != null)
				{
					// Detaching before the slot is overwritten stops the replaced table from still
					// raising this collection's BeforeChange and Changed once it is out of the
					// list.
					oldTable.BeforeDataChange -= new EventHandler(BeforeDataChange);
					oldTable.DataChanged -= new EventHandler(DataChanged);
				}
				base.List[index] = value;
				if(value != null)
				{
					value.BeforeDataChange += new EventHandler(BeforeDataChange);
					value.DataChanged += new EventHandler(DataChanged);
				}
				this.OnChanged();
			}
		}	

		/// <summary>
		/// Lookup by name is a linear scan using string ==, so matching is exact and
		/// case-sensitive. The getter returns the first match, or null when no table has that name.
		/// </summary>
		public TableObject this[string name]
		{
			get
			{				
				for (int i=0; i<this.Count; i++)
				{
					if(this[i].Name == name) return this[i];
				}
				return null;
			}
			set
			{				
				for (int i=0; i<this.Count; i++)
				{
					// Every matching entry is replaced, not just the first. The explicit
					// OnBeforeChange/OnChanged calls wrap the integer indexer, which raises its
					// own pair, so listeners see BeforeChange, BeforeChange, Changed, Changed for
					// each match. If nothing matches, no event is raised.
					if(this[i].Name == name)
					{
						this.OnBeforeChange();                        
						this[i] = value;
						this.OnChanged();
					}
				}
			}
		}	

		/// <summary>
		/// 作成レイヤ(描画モード:「Edit」時はカレント編集レイヤ、
		/// 描画モード:「Simulation」時は作図レイヤ)をセットまたは取得します。
		/// (オブジェクト作成時に自動設定されます)
		/// </summary>
		public string Layer
		{
			get { return m_Layer; }
			set { m_Layer= value; }
		}

		/// <summary>
		/// ヘッダーテキスト配置をセットまたは取得します。
		/// </summary>
		public ContentAlignment[] HeaderTextAlign
		{
			get { return this.m_HeaderTextAlign; }
			set { this.m_HeaderTextAlign = value; }
		}

		/// <summary>
		/// テキスト配置をセットまたは取得します。
		/// </summary>
		public ContentAlignment[] TextAlign
		{
			get { return this.m_TextAlign; }
			set { this.m_TextAlign = value; }
		}

		/// <summary>
		/// 線種をセットまたは取得します。
		/// </summary>
		public DashStyle Style
		{
			get { return m_Style; }
			set { m_Style= value; }
		}

		/// <summary>
		/// 線幅をセットまたは取得します。
		/// </summary>
		public float Width
		{
			get { return m_Width; }
			set { m_Width= value; }
		}

		/// <summary>
		/// 線色をセットまたは取得します。
		/// </summary>
		public Color LineColor
		{
			get { return m_LineColor; }
			set { m_LineColor= value; }
		}

		/// <summary>
		/// テキスト色をセットまたは取得します。
		/// </summary>
		public Color TextColor
		{
			get { return m_TextColor; }
			set { m_TextColor= value; }
		}

		/// <summary>
		/// テキストサイズをセットまたは取得します。
		/// </summary>
		public SizeF TextSize
		{
			get { return m_TextSize; }
			set { m_TextSize= value; }
		}

		/// <summary>
		/// テキストフォントをセットまたは取得します。
		/// </summary>
		public Font Font
		{
			get { return m_Font; }
			set { m_Font= value; }
		}

		/// <summary>
		/// Setting this raises LayerStatusChanged on every assignment, even when the value is
		/// unchanged. It only stores the flag and does not change any table's Visible; ShowLayer
		/// and HideLayer do that.
		/// </summary>
		public bool Visible
		{
			get { return m_Visible; }
			set { 
				m_Visible = value;
				this.OnLayerStatusChanged();
			}
		}

		/// <summary>
		/// Only stores the collection's flag; no table is touched. SetEnabled is what pushes a
		/// value onto the tables.
		/// </summary>
		public bool Enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}
		#endregion

		#region パブリックメソッド
		
		/// <summary>
		/// オブジェクトの選択活性/非活性を切り替えます。		
		/// </summary>
		/// <param name="enabled">オブジェクトの選択活性/非活性の切り替え値を指定します。</param>		
		public void SetEnabled(bool enabled)
		{
			// Sets the same value on each table with no event raised, so listeners must refresh on
			// their own if needed.
			for(int i=0; i<this.Count; i++)
			{
				TableObject table = (TableObject)List[i];
				table.Enabled = enabled;
			}
		}

		/// <summary>
		/// オブジェクトの選択活性/非活性を切り替えます。
		/// </summary>
		/// <param name="enabled">オブジェクトの選択活性/非活性の切り替え値を指定します。</param>
		public void SetEnabled(string layer, bool enabled)
		{
			for(int i=0; i<this.Count; i++)
			{
				TableObject table = (TableObject)List[i];
				// An empty layer name acts as a wildcard and matches every table; otherwise the
				// names are compared after ToUpper, so "a" matches "A". A null layer, or a table
				// whose Layer is null, makes ToUpper throw.
				if(layer == string.Empty || table.Layer.ToUpper() == layer.ToUpper()) 
					table.Enabled = enabled;
			}
		}

		/// <summary>
		/// オブジェクトをロックします。		
		/// </summary>		
		public void Lock()
		{
			for(int i=0; i<this.Count; i++)
			{
				TableObject table = (TableObject)List[i];
				table.Locked = true;
			}
		}

		/// <summary>
		/// 指定したレイヤのオブジェクトをロックします。
		/// </summary>
		/// <param name="layer">オブジェクトのレイヤを指定します。</param>		
		public void Lock(string layer)
		{
			for(int i=0; i<this.Count; i++)
			{
				TableObject table = (TableObject)List[i];
				// Unlike SetEnabled, an empty string is not a wildcard here; it matches only
				// tables whose Layer is itself empty, compared case-insensitively.
				if(table.Layer.ToUpper() == layer.ToUpper()) table.Locked = true;
			}
		}

		/// <summary>
		/// オブジェクトのロックを解除します。		
		/// </summary>		
		public void UnLock()
		{
			for(int i=0; i<this.Count; i++)
			{
				TableObject table = (TableObject)List[i];
				table.Locked = false;
			}
		}

		/// <summary>
		/// 指定したレイヤのオブジェクトのロックを解除します。
		/// </summary>
		/// <param name="layer">オブジェクトのレイヤを指定します。</param>		
		public void UnLock(string layer)
		{
			for(int i=0; i<this.Count; i++)
			{
				TableObject table = (TableObject)List[i];
				if(table.Layer.ToUpper() == layer.ToUpper()) table.Locked = false;
			}
		}		
		
		/// <summary>
		/// 表オブジェクトを追加します。
		/// </summary>
		/// <param name="table">追加するオブジェクトを指定します。</param>
		public void Add(TableObject table)
		{
			// BeforeChange is raised before the item goes in, so listeners can capture the state
			// before the add.
			this.OnBeforeChange();
			base.List.Add(table);
			// Changed is held back while m_RestrainChange is set, but BeforeChange above is raised
			// regardless.
			if(!m_RestrainChange) this.OnChanged();
			if(table != null)
			{
				// Handlers are attached only after the Changed notification, so a listener
				// reacting to that Changed is not yet wired to the new table's own events.
				table.BeforeDataChange += new EventHandler(BeforeDataChange);
				table.DataChanged += new EventHandler(DataChanged);
			}
		}

		/// <summary>
		/// 複数の表オブジェクトを削除します。
		/// </summary>
		/// <param name="tables">削除する表コレクションを指定します。</param>
		public void RemoveRange(Tables tables)
		{			
			// Each item goes through Remove(TableObject), so items not in this collection are
			// skipped silently. Each actual removal raises its own BeforeChange/Changed pair, so
			// removing three tables fires three pairs.
			for (int i=0; i<tables.Count; i++)
			{
				this.Remove(tables[i]);
			}
		}

		public void RemoveRange(List<TableObject> tables)
		{
			for (int i=0; i<tables.Count; i++)
			{
				this.Remove(tables[i]);
			}
		}
		
		/// <summary>
		/// 表オブジェクトを削除します。
		/// </summary>
		/// <param name="index">削除するオブジェクトのインデックスを指定します。</param>
		public void Remove(int index)
		{
			// Check to see if there is a item at the supplied index.
			if(index >= 0 && index < this.Count)			
			{
				// Events are raised only for a valid index; an out-of-range index throws
				// InvalidIndexException before any event, so listeners never see a BeforeChange
				// without a matching Changed.
				this.OnBeforeChange();
				// If found, remove the item from the List.
				List.RemoveAt( index );		
				this.OnChanged();
			}
			else
			{				
				// If not found, raise an InvalidIndexException
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}
		
		/// <summary>
		/// 表オブジェクトを削除します。
		/// </summary>
		/// <param name="table">削除するオブジェクトを指定します。</param>
		public void Remove(TableObject table)
		{			
			// Membership uses List.Contains, which relies on Equals. A table that is not present
			// causes no events and no exception.
			if(List.Contains(table))			
			{
				this.OnBeforeChange();
				// If found, remove the item from the List.
				List.Remove(table);
				this.OnChanged();
			}				
		}

		/// <summary>
		/// 指定したレイヤの表オブジェクトをすべて削除します。
		/// </summary>
		/// <param name="layer">削除するレイヤを指定します。</param>				
		public void Clear(string[] layer)
		{			
			// Walking from the end keeps the indices that are still to be visited stable while
			// items are removed. Example: [A(L1), B(L2), C(L1)] with layer {"L1"}: i=2 removes C,
			// i=1 keeps B, i=0 removes A, leaving [B].
			for (int i=List.Count-1; i>=0; i--)
			{
				TableObject table = (TableObject)List[i];
				for (int j=0; j<layer.Length; j++)
				{
					// Layer names are compared exactly and case-sensitively here, unlike
					// Lock/UnLock. If a name appears twice in the array, the second Remove finds
					// nothing and does nothing.
					if(table.Layer==layer[j]) Remove(table);
				}
			}			
		}
		
		/// <summary>
		/// 指定した表オブジェクトが表オブジェクトの配列内にあるかどうかを判断します。
		/// </summary>
		/// <param name="table">TableObjectオブジェクト</param>
		/// <returns>
		/// true	表オブジェクトが表オブジェクトの配列内にある
		/// false	表オブジェクトが表オブジェクトの配列内にない
		/// </returns>
		public bool Contains(TableObject table)
		{
			return List.Contains(table);
		}
		
		/// <summary>
		/// 指定した表オブジェクトが表オブジェクトの配列内の指定した場所に見つかった場合は、
		/// 表オブジェクトの配列内で最初に見つかった表オブジェクトの最初のインデックス
		/// （見つからなかった場合は -1）。
		/// </summary>
		/// <param name="table">TableObjectオブジェクト</param>
		public int IndexOf(TableObject table)
		{
			for (int i=0; i<this.Count; i++)
			{
				// Equality is judged by the stored element's Equals, with the argument passed in,
				// so a TableObject override of Equals decides what counts as found.
				if(((TableObject)List[i]).Equals(table)) return i;
			}
			return -1;
		}	
			
		/// <summary>
		/// 表オブジェクトをクローンします
		/// </summary>
		/// <returns>クローンした表オブジェクト</returns>
		public Tables Clone()
		{
			// The collection-level settings are assigned, not copied, so the alignment arrays and
			// the Font are the same instances in both collections. Changing an array element in
			// one shows in the other. Visible and Enabled are not carried over and keep their
			// defaults in the result.
			Tables result = new Tables();
			result.Layer= m_Layer;
			result.HeaderTextAlign = m_HeaderTextAlign;
			result.TextAlign = m_TextAlign;			
			result.Style = m_Style;
			result.Width = m_Width;
			result.LineColor = m_LineColor;
			result.TextColor = m_TextColor;
			result.TextSize	= m_TextSize;
			result.Font	= m_Font;

			for (int i=0; i<this.Count; i++)
			{
				TableObject oldTable = (TableObject)List[i];
				// Each table is rebuilt from a new TableObject property by property. Id, Visible,
				// Enabled and HighLight are not assigned and keep whatever the constructor gives.
				TableObject newTable = new TableObject();
				newTable.Name = oldTable.Name;
				newTable.Tag = oldTable.Tag;
				newTable.Layer = oldTable.Layer;
				newTable.Locked = oldTable.Locked;
				newTable.NofRow = oldTable.NofRow;
				newTable.LeftTop = oldTable.LeftTop;
				newTable.HeaderHeight = oldTable.HeaderHeight;
				newTable.RowHeight = oldTable.RowHeight;	
				newTable.ColWidth = oldTable.ColWidth;	
				newTable.Space = oldTable.Space;	
				newTable.HeaderText = oldTable.HeaderText;
				newTable.Text = oldTable.Text;
				newTable.HeaderTextAlign = oldTable.HeaderTextAlign;
				newTable.TextAlign = oldTable.TextAlign;
				newTable.OuterStyle = oldTable.OuterStyle;
				newTable.InnerStyle = oldTable.InnerStyle;
				newTable.HeaderHorizontalStyle = oldTable.HeaderHorizontalStyle;
				newTable.HeaderVerticalStyle = oldTable.HeaderVerticalStyle;
				newTable.OuterWidth = oldTable.OuterWidth;
				newTable.InnerWidth = oldTable.InnerWidth;
				newTable.HeaderHorizontalWidth = oldTable.HeaderHorizontalWidth;
				newTable.HeaderVerticalWidth = oldTable.HeaderVerticalWidth;
				newTable.OuterColor = oldTable.OuterColor;
				newTable.InnerColor = oldTable.InnerColor;
				newTable.HeaderTextSize = oldTable.HeaderTextSize;	
				newTable.TextSize = oldTable.TextSize;	
				newTable.HeaderFont = oldTable.HeaderFont;
				newTable.Font = oldTable.Font;
				newTable.HeaderTextColor = oldTable.HeaderTextColor;
				newTable.TextColor = oldTable.TextColor;
				// Hashtable.Clone gives a new table holding the same key and value objects, so
				// adding or removing entries is independent, but mutable values stay shared.
				newTable.Info = oldTable.Info.Clone();				
				// Going through Add attaches the result's data-event handlers to the new table, so
				// the clone relays events the same way the source does.
				result.Add(newTable);
			}
			return result;
		}

		/// <summary>
		/// 表オブジェクトを表示します。
		/// </summary>
		public void ShowLayer()
		{
			// The flag turns true only if at least one table exists, so an empty collection raises
			// no LayerStatusChanged. The collection's own m_Visible is left unchanged.
			bool fire = false;
			for(int i=0; i<this.Count; i++)
			{
				TableObject	table = (TableObject)List[i];							
				table.Visible = true;
				fire = true;
			}
			if(fire) this.OnLayerStatusChanged();
		}

		/// <summary>
		/// 表オブジェクトを非表示します。
		/// </summary>
		public void HideLayer()
		{
			bool fire = false;
			for(int i=0; i<this.Count; i++)
			{
				TableObject table = (TableObject)List[i];							
				table.Visible = false;
				fire = true;
			}
			if(fire) this.OnLayerStatusChanged();
		}

		/// <summary>
		/// 表オブジェクトリストを返します。
		/// </summary>
		/// <returns>表オブジェクトリスト</returns>
		public List<TableObject> ToList()
		{
			// The new list holds the same TableObject instances, so changes to the list itself do
			// not affect this collection, but changes to the tables do.
			List<TableObject> list = new List<TableObject>();
			for (int i=0; i<this.Count; i++)
			{
				list.Add((TableObject)List[i]);
			}
			return list;
		}

		/// <summary>
		/// 表オブジェクトプロパティを返します。
		/// </summary>
		/// <returns>表オブジェクトプロパティ</returns>
		public DataTable GetProperties()
		{
			DataTable dt = new DataTable("Table");
			DataColumn column = null;
			// Any failure while building the table, such as a null Font or HeaderFont, is rethrown
			// as ConvertDataTableException carrying only the original message.
			try
			{
				// Create Column for Index.
				column = new DataColumn("Index", typeof(int));
				dt.Columns.Add(column);
				// Create Column for Id.
				column = new DataColumn("Id", typeof(int));
				dt.Columns.Add(column);
				// Create Column for Name.
				column = new DataColumn("Name", typeof(string));
				dt.Columns.Add(column);
				// Create Column for Tag.
				column = new DataColumn("Tag", typeof(string));
				dt.Columns.Add(column);
				// Create Column for Layer.
				column = new DataColumn("Layer", typeof(string));
				dt.Columns.Add(column);
				// Create Column for NofRow.
				column = new DataColumn("NofRow", typeof(int));
				dt.Columns.Add(column);
				// Create Column for NofCol.
				column = new DataColumn("NofCol", typeof(int));
				dt.Columns.Add(column);
				// Create Column for X.
				column = new DataColumn("X", typeof(float));
				dt.Columns.Add(column);
				// Create Column for Y.
				column = new DataColumn("Y", typeof(float));
				dt.Columns.Add(column);
				// Create Column for HeaderHeight.
				column = new DataColumn("HeaderHeight", typeof(float));
				dt.Columns.Add(column);
				// Create Column for Space.
				column = new DataColumn("Space", typeof(float));
				dt.Columns.Add(column);
				// Create Column for OuterStyle.
				column = new DataColumn("OuterStyle", typeof(DashStyle));
				dt.Columns.Add(column);
				// Create Column for InnerStyle.
				column = new DataColumn("InnerStyle", typeof(DashStyle));
				dt.Columns.Add(column);
				// Create Column for HeaderHorizontalStyle.
				column = new DataColumn("HeaderHorizontalStyle", typeof(DashStyle));
				dt.Columns.Add(column);
				// Create Column for HeaderVerticalStyle.
				column = new DataColumn("HeaderVerticalStyle", typeof(DashStyle));
				dt.Columns.Add(column);
				// Create Column for OuterWidth.
				column = new DataColumn("OuterWidth", typeof(float));
				dt.Columns.Add(column);
				// Create Column for InnerWidth.
				column = new DataColumn("InnerWidth", typeof(float));
				dt.Columns.Add(column);
				// Create Column for HeaderHorizontalWidth.
				column = new DataColumn("HeaderHorizontalWidth", typeof(float));
				dt.Columns.Add(column);
				// Create Column for HeaderVerticalWidth.
				column = new DataColumn("HeaderVerticalWidth", typeof(float));
				dt.Columns.Add(column);
				// Create Column for OuterColor.
				column = new DataColumn("OuterColor", typeof(int));
				dt.Columns.Add(column);
				// Create Column for InnerColor.
				column = new DataColumn("InnerColor", typeof(int));
				dt.Columns.Add(column);
				// Create Column for HeaderTextColor.
				column = new DataColumn("HeaderTextColor", typeof(int));
				dt.Columns.Add(column);
				// Create Column for TextColor.
				column = new DataColumn("TextColor", typeof(int));
				dt.Columns.Add(column);
				// Create Column for HeaderTextWidth.
				column = new DataColumn("HeaderTextWidth", typeof(float));
				dt.Columns.Add(column);
				// Create Column for HeaderTextHeight.
				column = new DataColumn("HeaderTextHeight", typeof(float));
				dt.Columns.Add(column);
				// Create Column for TextWidth.
				column = new DataColumn("TextWidth", typeof(float));
				dt.Columns.Add(column);
				// Create Column for TextHeight.
				column = new DataColumn("TextHeight", typeof(float));
				dt.Columns.Add(column);
				// Create Column for HeaderFontName.
				column = new DataColumn("HeaderFontName", typeof(string));
				dt.Columns.Add(column);
				// Create Column for HeaderFontSize.
				column = new DataColumn("HeaderFontSize", typeof(float));
				dt.Columns.Add(column);
				// Create Column for HeaderFontStyle.
				column = new DataColumn("HeaderFontStyle", typeof(FontStyle));
				dt.Columns.Add(column);
				// Create Column for HeaderFontUnit.
				column = new DataColumn("HeaderFontUnit", typeof(string));
				dt.Columns.Add(column);
				// Create Column for Font Name.
				column = new DataColumn("FontName", typeof(string));
				dt.Columns.Add(column);
				// Create Column for Font Size.
				column = new DataColumn("FontSize", typeof(float));
				dt.Columns.Add(column);
				// Create Column for Font Style.
				column = new DataColumn("FontStyle", typeof(FontStyle));
				dt.Columns.Add(column);
				// Create Column for Font Unit.
				column = new DataColumn("FontUnit", typeof(string));
				dt.Columns.Add(column);
				// Create Column for Locked.
				column = new DataColumn("Locked", typeof(bool));
				dt.Columns.Add(column);
								
				for (int i=0; i<this.Count; i++)
				{
					TableObject table = this[i];
					// Reading properties clears HighLight on every table as a side effect,
					// including tables whose layer is excluded below.
					if(table.HighLight) table.HighLight = false;
					bool exclude = false;
					if(m_ExcludedLayers != null)
					{
						for (int j=0; j<m_ExcludedLayers.Length; j++)
						{
							// Exclusion compares layer names exactly and case-sensitively. A null
							// m_ExcludedLayers means no table is excluded.
							if(table.Layer == m_ExcludedLayers[j])
							{
								exclude = true;
								break;
							}
						}
					}
					if(!exclude)
					{
						DataRow dr = dt.NewRow();
						// Index is the position in this collection, not the row number, so
						// excluded tables leave gaps. With three tables and the middle one
						// excluded, the rows carry Index 0 and 2. The other Get* methods do not
						// apply the exclusion, so they can hold rows for Index 1.
						dr["Index"] = i;
						dr["Id"] = table.Id;
						dr["Name"] = table.Name;
						dr["Tag"] = table.Tag;
						dr["Layer"] = table.Layer;
						dr["Locked"] = table.Locked;
						dr["NofRow"] = table.NofRow;
						dr["NofCol"] = table.NofCol;
						dr["X"] = table.LeftTop.X;
						dr["Y"] = table.LeftTop.Y;
						dr["HeaderHeight"] = table.HeaderHeight;
						dr["Space"] = table.Space;
						dr["OuterStyle"] = table.OuterStyle;
						dr["InnerStyle"] = table.InnerStyle;
						dr["HeaderHorizontalStyle"] = table.HeaderHorizontalStyle;
						dr["HeaderVerticalStyle"] = table.HeaderVerticalStyle;
						dr["OuterWidth"] = table.OuterWidth;
						dr["InnerWidth"] = table.InnerWidth;
						dr["HeaderHorizontalWidth"] = table.HeaderHorizontalWidth;
						dr["HeaderVerticalWidth"] = table.HeaderVerticalWidth;
						// Colors are stored as 32-bit ARGB integers from ToArgb, so the alpha
						// value goes into the same int.
						dr["OuterColor"] = table.OuterColor.ToArgb();
						dr["InnerColor"] = table.InnerColor.ToArgb();
						dr["HeaderTextColor"] = table.HeaderTextColor.ToArgb();
						dr["TextColor"] = table.TextColor.ToArgb();
						dr["HeaderTextWidth"] = table.HeaderTextSize.Width;
						dr["HeaderTextHeight"] = table.HeaderTextSize.Height;
						dr["TextWidth"] = table.TextSize.Width;
						dr["TextHeight"] = table.TextSize.Height;
						dr["HeaderFontName"] = table.HeaderFont.Name;
						dr["HeaderFontSize"] = table.HeaderFont.Size;
						dr["HeaderFontStyle"] = table.HeaderFont.Style;
						// The unit is stored as the GraphicsUnit enum name, such as "Point",
						// rather than its numeric value.
						dr["HeaderFontUnit"] = table.HeaderFont.Unit.ToString();
						dr["FontName"] = table.Font.Name;
						dr["FontSize"] = table.Font.Size;
						dr["FontStyle"] = table.Font.Style;
						dr["FontUnit"] = table.Font.Unit.ToString();
						dt.Rows.Add(dr);
					}
				}
				return dt;
			}
			catch (Exception ex)
			{			
				// ConvertDataTableException をスロー
				throw new ConvertDataTableException(ex.Message, m_ClassName);
			}
			finally
			{
				if(column != null) column.Dispose();
			}
		}

		/// <summary>
		/// 表オブジェクトの行情報を返します。
		/// </summary>
		/// <returns>表オブジェクトの行情報</returns>
		public DataTable GetRowInfo()
		{
			DataTable dt = new DataTable("TableRows");
			DataColumn column = null;
			try
			{
				// Create Column for Index.
				column = new DataColumn("Index", typeof(int));
				dt.Columns.Add(column);
				// Create Column for RowIndex.
				column = new DataColumn("RowIndex", typeof(int));
				dt.Columns.Add(column);
				// Create Column for Height.
				column = new DataColumn("Height", typeof(float));
				dt.Columns.Add(column);
				
				for (int i=0; i<this.Count; i++)
				{
					// One row is written per entry in RowHeight, so the row count comes from the
					// array length, not from NofRow.
					float[] height = this[i].RowHeight;
					for (int j=0; j<height.Length; j++)
					{
						DataRow dr = dt.NewRow();
						dr["Index"] = i;
						dr["RowIndex"] = j;
						dr["Height"] = height[j];
						dt.Rows.Add(dr);
					}
				}
				return dt;
			}
			catch (Exception ex)
			{			
				// ConvertDataTableException をスロー
				throw new ConvertDataTableException(ex.Message, m_ClassName);
			}
			finally
			{
				if(column != null) column.Dispose();
			}
		}
		
		/// <summary>
		/// 表オブジェクトの列情報を返します。
		/// </summary>
		/// <returns>表オブジェクトの列情報</returns>
		public DataTable GetColInfo()
		{
			DataTable dt = new DataTable("TableCols");
			DataColumn column = null;
			try
			{
				// Create Column for Index.
				column = new DataColumn("Index", typeof(int));
				dt.Columns.Add(column);
				// Create Column for ColIndex.
				column = new DataColumn("ColIndex", typeof(int));
				dt.Columns.Add(column);
				// Create Column for Width.
				column = new DataColumn("Width", typeof(float));
				dt.Columns.Add(column);
				// Create Column for HeaderTextAlign.
				column = new DataColumn("HeaderTextAlign", typeof(string));
				dt.Columns.Add(column);
				// Create Column for TextAlign.
				column = new DataColumn("TextAlign", typeof(string));
				dt.Columns.Add(column);
				
				for (int i=0; i<this.Count; i++)
				{
					// Columns are counted by NofCol while the three arrays are indexed by j. Each
					// of ColWidth, HeaderTextAlign and TextAlign needs at least NofCol entries;
					// otherwise the IndexOutOfRangeException is rethrown as
					// ConvertDataTableException.
					int nofCol = this[i].NofCol;
					float[] width = this[i].ColWidth;
					ContentAlignment[] headerAlign = this[i].HeaderTextAlign;
					ContentAlignment[] align = this[i].TextAlign;
					for (int j=0; j<nofCol; j++)
					{
						DataRow dr = dt.NewRow();
						dr["Index"] = i;
						dr["ColIndex"] = j;
						dr["Width"] = width[j];
						dr["HeaderTextAlign"] = headerAlign[j];
						dr["TextAlign"] = align[j];
						dt.Rows.Add(dr);
					}
				}
				return dt;
			}
			catch (Exception ex)
			{			
				// ConvertDataTableException をスロー
				throw new ConvertDataTableException(ex.Message, m_ClassName);
			}
			finally
			{
				if(column != null) column.Dispose();
			}
		}

		/// <summary>
		/// 表オブジェクトの見出しテキスト情報を返します。
		/// </summary>
		/// <returns>表オブジェクトの見出しテキスト情報</returns>
		public DataTable GetHeaderText()
		{
			DataTable dt = new DataTable("TableHeaderText");
			DataColumn column = null;
			try
			{
				// Create Column for Index.
				column = new DataColumn("Index", typeof(int));
				dt.Columns.Add(column);
				// Create Column for ColIndex.
				column = new DataColumn("ColIndex", typeof(int));
				dt.Columns.Add(column);
				// Create Column for Text.
				column = new DataColumn("Text", typeof(string));
				dt.Columns.Add(column);
				
				for (int i=0; i<this.Count; i++)
				{
					// One row per header string, with ColIndex taken from the array position; the
					// array length decides the count, not NofCol.
					string[] text = this[i].HeaderText;
					for (int j=0; j<text.Length; j++)
					{
						DataRow dr = dt.NewRow();
						dr["Index"] = i;
						dr["ColIndex"] = j;
						dr["Text"] = text[j];
						dt.Rows.Add(dr);
					}
				}
				return dt;
			}
			catch (Exception ex)
			{			
				// ConvertDataTableException をスロー
				throw new ConvertDataTableException(ex.Message, m_ClassName);
			}
			finally
			{
				if(column != null) column.Dispose();
			}
		}

		/// <summary>
		/// 表オブジェクトの文字情報を返します。
		/// </summary>
		/// <returns>表オブジェクトの文字情報</returns>
		public DataTable GetText()
		{
			DataTable dt = new DataTable("TableText");
			DataColumn column = null;
			try
			{
				// Create Column for Index.
				column = new DataColumn("Index", typeof(int));
				dt.Columns.Add(column);
				// Create Column for RowIndex.
				column = new DataColumn("RowIndex", typeof(int));
				dt.Columns.Add(column);
				// Create Column for ColIndex.
				column = new DataColumn("ColIndex", typeof(int));
				dt.Columns.Add(column);
				// Create Column for Text.
				column = new DataColumn("Text", typeof(string));
				dt.Columns.Add(column);
				
				for (int i=0; i<this.Count; i++)
				{
					string[,] text = this[i].Text;
					// The 2-D array is walked row by row: dimension 0 gives RowIndex and dimension
					// 1 gives ColIndex. A 2x3 array yields six rows in the order (0,0), (0,1),
					// (0,2), (1,0), (1,1), (1,2).
					for (int j=0; j<text.GetLength(0); j++)
					{
						for (int k=0; k<text.GetLength(1); k++)
						{
							DataRow dr = dt.NewRow();
							dr["Index"] = i;
							dr["RowIndex"] = j;
							dr["ColIndex"] = k;
							dr["Text"] = text[j, k];
							dt.Rows.Add(dr);
						}
					}
				}
				return dt;
			}
			catch (Exception ex)
			{			
				// ConvertDataTableException をスロー
				throw new ConvertDataTableException(ex.Message, m_ClassName);
			}
			finally
			{
				if(column != null) column.Dispose();
			}
		}

		/// <summary>
		/// 表オブジェクトの付加情報を返します。
		/// </summary>
		/// <returns>表オブジェクトの付加情報</returns>
		public DataTable GetInfo()
		{
			DataTable dt = new DataTable("TableInfo");
			DataColumn column = null;
			try
			{
				// Create Column for Index.
				column = new DataColumn("Index", typeof(int));
				dt.Columns.Add(column);
				// Create Column for Key.
				column = new DataColumn("Key", typeof(object));
				dt.Columns.Add(column);
				// Create Column for Value.
				column = new DataColumn("Value", typeof(object));
				dt.Columns.Add(column);
				
				for (int i=0; i<this.Count; i++)
				{
					Hashtable info = this[i].Info;
					// One row per Hashtable entry. Hashtable enumeration order is not defined, so
					// row order within one table's entries can vary.
					foreach(DictionaryEntry data in info)
					{
						DataRow dr = dt.NewRow();
						dr["Index"] = i;
						dr["Key"] = data.Key;
						dr["Value"] = data.Value;
						dt.Rows.Add(dr);
					}
				}
				return dt;
			}
			catch (Exception ex)
			{			
				// ConvertDataTableException をスロー
				throw new ConvertDataTableException(ex.Message, m_ClassName);
			}
			finally
			{
				if(column != null) column.Dispose();
			}
		}
		#endregion

		#region イベント

		public event EventHandler BeforeChange;
		
		/// <summary>
		/// Relays a table's BeforeDataChange as the collection's BeforeChange with this collection
		/// as sender, so listeners cannot tell which table started it.
		/// </summary>
		private void BeforeDataChange(object sender, EventArgs e)
		{
			this.OnBeforeChange();
		}
		
		public event EventHandler Changed;
				
		/// <summary>
		/// Relays a table's DataChanged as the collection's Changed, again with the collection as
		/// sender.
		/// </summary>
		private void DataChanged(object sender, EventArgs e)
		{
			this.OnChanged();
		}
		
		public event EventHandler LayerStatusChanged;
		
		/// <summary>
		/// Raising goes through these protected virtual methods, so a subclass can override them to
		/// add or suppress notifications. The null check skips the call when there are no
		/// subscribers.
		/// </summary>
		protected virtual void OnBeforeChange()
		{
			if(BeforeChange != null) 
				this.BeforeChange(this, EventArgs.Empty);
		}
		
		protected virtual void OnChanged()
		{			
			if(Changed != null) 
				this.Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised by the Visible setter and by ShowLayer/HideLayer; BeforeChange and Changed are
		/// not raised for visibility changes.
		/// </summary>
		protected virtual void OnLayerStatusChanged()
		{			
			if(LayerStatusChanged != null) 
				this.LayerStatusChanged(this, EventArgs.Empty);
		}

		#endregion

		#region プライベート変数

		// 作成レイヤ(描画モード：「Edit」時はカレント編集レイヤ、
		// 描画モード「Simulation」時は作図レイヤ)
		private string m_Layer = string.Empty;
		// ヘッダーテキスト配置
		private	ContentAlignment[] m_HeaderTextAlign = null;
		// テキスト配置
		private	ContentAlignment[] m_TextAlign = null;
		// 線種
		private	DashStyle m_Style = System.Drawing.Drawing2D.DashStyle.Solid;
		// 線幅
		private	float m_Width = 1;
		// 線色
		private	Color m_LineColor = Color.Black;
		// テキスト色		
		private	Color m_TextColor = Color.Black;
		// テキストサイズ
		private	SizeF m_TextSize = new SizeF(2.5F, 2.5F);
		// テキストフォント
		private	Font m_Font = new Font("ＭＳ ゴシック", 9);
		// 除外レイヤ
		private string[] m_ExcludedLayers = null;
		// 表示フラグ
		bool m_Visible	= true;
		// 選択可否フラグ
		bool m_Enabled	= true;
		// 変化を拘束するかどうか
		private bool m_RestrainChange = false;
		#endregion
	}
}
