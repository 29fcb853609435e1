/*
 * Holds grid lines as LineObjects together with default color, shadow color, width, dash style and
 * layer. The defaults are applied when a line is created from two points. Add and Remove raise
 * BeforeChange before and Changed after the list changes. Each stored line's BeforeDataChange and
 * DataChanged are passed on as those same collection events, so listeners see both membership
 * changes and edits to single lines. Handlers are attached when a line enters and detached when it
 * leaves through Remove or indexer replacement. Also provides locking by layer, copy and move by
 * index, cloning, crossing-line queries and export to a DataTable.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Data;

namespace SYRALIO
{
	/// <summary>
	/// 格子線の描画を行うクラスです
	/// </summary>
	public class GridLines : CollectionBase
	{
		#region Constants

		private const string m_ClassName = "GridLines";

		#endregion

		#region Field Members

		//個別の線はLineObjectの設定を使用しますが、Color, Width, Styleは独自に設定できるようにします
		//LineObjectに変更をかけるのBaseLines制御クラスからのコールでのみです
		//※独自だから簡単にLayer専用の線にできるのは、いずれ便利な時の予備の機能ね

		private System.Drawing.Color				m_Color			= System.Drawing.Color.Black;
		/// <summary>
		/// Stored, exposed and carried into Clone, but not read by any drawing code in this class.
		/// </summary>
		private System.Drawing.Color				m_ShadowColor	= System.Drawing.Color.DarkGray;
		private float								m_Width			= 1.0F;
		private System.Drawing.Drawing2D.DashStyle	m_Style			= System.Drawing.Drawing2D.DashStyle.Solid;
		/// <summary>
		/// Has no setter, so only the five-argument constructor can change it. The four-argument
		/// constructor keeps "GridLine".
		/// </summary>
		private string								m_Layer			= "GridLine";

		private bool								m_Visible		= true;
		private bool								m_Enabled		= true;

		#endregion

		#region Constructors

		/// <summary>
		/// 新しいGridLinesを初期化します。
		/// </summary>
		public GridLines()
		{
		}
		/// <summary>
		/// 新しいGridLinesを初期化します。
		/// </summary>
		public GridLines(System.Drawing.Color color, System.Drawing.Color shadowColor, float width, System.Drawing.Drawing2D.DashStyle style, string layer)
		{
			m_Color			= color;
			m_ShadowColor	= shadowColor;
			m_Width			= width;
			m_Style			= style;
			m_Layer			= layer;
		}
		public GridLines(System.Drawing.Color color, System.Drawing.Color shadowColor, float width, System.Drawing.Drawing2D.DashStyle style)
		{
			m_Color			= color;
			m_ShadowColor	= shadowColor;
			m_Width			= width;
			m_Style			= style;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Replacing an entry moves the relay handlers from the old line to the new one but raises
		/// neither BeforeChange nor Changed. Removing with -= works because a new delegate for the
		/// same method and target compares equal.
		/// </summary>
		public LineObject this[int index]
		{
			get{ return (LineObject)List[index]; }
			set
			{
				if(List[index] != null)
				{
					this[index].BeforeDataChange -= new EventHandler(BeforeDataChange);
					this[index].DataChanged -= new EventHandler(DataChanged);
				}
				List[index] = value;
				if(value != null)
				{
					value.BeforeDataChange += new EventHandler(BeforeDataChange);
					value.DataChanged += new EventHandler(DataChanged);
				}
			}
		}
		public string ClassName
		{
			get{ return m_ClassName; }
		}
		public System.Drawing.Color Color
		{
			get{ return m_Color; }
			set{ m_Color = value; }
		}
		public System.Drawing.Color ShadowColor
		{
			get{ return m_ShadowColor; }
			set{ m_ShadowColor = value; }
		}
		public float Width
		{
			get{ return m_Width; }
			set{ m_Width = value; }
		}
		public System.Drawing.Drawing2D.DashStyle Style
		{
			get{ return m_Style; }
			set{ m_Style = value; }
		}
		public string Layer
		{
			get{ return m_Layer; }
		}

		/// <summary>
		/// 線をロックします
		/// </summary>
		public void Lock()
		{
			// Expects every entry to be non-null, since each one is dereferenced.
			for(int i = 0; i < Count; i++)
			{
				LineObject gridLine = (LineObject)List[i];
				gridLine.Locked = true;
			}
		}
		/// <summary>
		/// 指定レイア毎の線をロックします
		/// </summary>
		public void Lock(string layer)
		{
			for(int i = 0; i < Count; i++)
			{
				LineObject gridLine = (LineObject)List[i];
				// Layers are compared case-insensitively through ToUpper, so "GRIDLINE" matches
				// "GridLine". The layer argument and each line's Layer must be non-null.
				if(gridLine.Layer.ToUpper() == layer.ToUpper()) gridLine.Locked = true;
			}
		}
		/// <summary>
		/// 線のロックを解除します
		/// </summary>
		public void UnLock()
		{
			for(int i = 0; i < Count; i++)
			{
				LineObject gridLine = (LineObject)List[i];
				gridLine.Locked = false;
			}
		}
		/// <summary>
		/// 指定レイア毎の線のロックを解除します
		/// </summary>
		public void UnLock(string layer)
		{
			for(int i = 0; i < Count; i++)
			{
				LineObject gridLine = (LineObject)List[i];
				if(gridLine.Layer.ToUpper() == layer.ToUpper()) gridLine.Locked = false;
			}
		}

		public bool Visible
		{
			get{ return m_Visible; }
			// LayerStatusChanged fires on every assignment, even when the value is unchanged.
			// Setting Enabled raises no event.
			set{ m_Visible = value; OnLayerStatusChanged(); }
		}
		public bool Enabled
		{
			get{ return m_Enabled; }
			set{ m_Enabled = value; }
		}

		#endregion

		#region Events

		public event EventHandler BeforeChange;
		public event EventHandler Changed;
		public event EventHandler LayerStatusChanged;

		#endregion

		#region Protected Methods

		protected virtual void OnBeforeChange()
		{
			if(BeforeChange != null) BeforeChange(this, EventArgs.Empty);
		}
		protected virtual void OnChanged()
		{
			if(Changed != null) Changed(this, EventArgs.Empty);
		}
		protected virtual void OnLayerStatusChanged()
		{
			if(LayerStatusChanged != null) LayerStatusChanged(this, EventArgs.Empty);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// 線を追加します
		/// </summary>
		/// <param name="line"></param>
		public void Add(LineObject line)
		{
			OnBeforeChange();
			this.List.Add(line);
			OnChanged();

			if(line != null)
			{
				line.BeforeDataChange += new EventHandler(BeforeDataChange);
				line.DataChanged += new EventHandler(DataChanged);
			}
		}
		/// <summary>
		/// 新しいGridLineを作つて、線を追加します
		/// </summary>
		public void Add(PointF start, PointF end)
		{
			// The new line gets an empty name plus this collection's current color, width, style
			// and layer.
			LineObject gridLine = new LineObject(start, end, string.Empty, m_Color, m_Width, m_Style, m_Layer);

			OnBeforeChange();
			this.List.Add(gridLine);
			OnChanged();

			if(gridLine != null)
			{
				gridLine.BeforeDataChange += new EventHandler(BeforeDataChange);
				gridLine.DataChanged += new EventHandler(DataChanged);
			}
		}

		/// <summary>
		/// 指定したインデックスの線をコピーして、XとY方向に指定した座標分だけ移動します
		/// </summary>
		public void Copy(int index, float x, float y)
		{
			// The copy is offset by (x, y) and appended through Add, so it gets handlers and
			// events like any added line. Example: (0,0)-(10,0) with x=0, y=5 copies to
			// (0,5)-(10,5). Visible and Enabled are not passed on, so the LineObject constructor
			// decides them.
			if(0 <= index && index < Count)	//範囲内か
			{
				LineObject line = (LineObject)List[index];

				PointF start	= new PointF(line.Start.X + x, line.Start.Y + y);
				PointF end		= new PointF(line.End.X + x, line.End.Y + y);

				LineObject copyOfLine	= new LineObject(start, end, line.Name, line.Color, line.Width, line.Style, line.Layer);
				copyOfLine.Tag			= line.Tag;
				copyOfLine.Locked		= line.Locked;
				copyOfLine.Info			= line.Info;

				//追加する
				Add(copyOfLine);
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}
		/// <summary>
		/// 指定したインデックスの線をXとY方向に移動します
		/// </summary>
		public void Move(int index, float x, float y)
		{
			if(0 <= index && index < Count)
			{
				//線を矩形移動
				LineObject line = (LineObject)List[index];

				// The collection raises no event here itself. Any notification can only come
				// through the line's own change events, which this collection passes on.
				line.Start	= new PointF(line.Start.X + x, line.Start.Y + y);
				line.End	= new PointF(line.End.X + x, line.End.Y + y);
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}

		/// <summary>
		/// 指定したインデックスの線を削除
		/// </summary>
		public void Remove(int index)
		{
			if(0 <= index && index < Count)
			{
				OnBeforeChange();
				// Handlers are detached before RemoveAt, so later edits to the removed line no
				// longer reach this collection's listeners.
				if(this[index] != null)
				{
					this[index].BeforeDataChange -= new EventHandler(BeforeDataChange);
					this[index].DataChanged -= new EventHandler(DataChanged);
				}
				this.List.RemoveAt(index);
				OnChanged();
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}
		/// <summary>
		/// 指定した線を削除
		/// </summary>
		public void Remove(LineObject gridLine)
		{
			// Removing a line that is not in the collection is silently ignored and raises no
			// events. Removal detaches the line's handlers.
			if(this.List.Contains(gridLine) == true)
			{
				OnBeforeChange();
				if(gridLine != null)
				{
					gridLine.BeforeDataChange -= new EventHandler(BeforeDataChange);
					gridLine.DataChanged -= new EventHandler(DataChanged);
				}
				this.List.Remove(gridLine);
				OnChanged();
			}
		}

		/// <summary>
		/// 線を含んでるか確認する
		/// </summary>
		/// <param name="gridLine">チェックする線</param>
		/// <returns>線を含んでるか</returns>
		public bool Contains(LineObject gridLine)
		{
			return this.List.Contains(gridLine);
		}

		/// <summary>
		/// オブジェクトのコピーを作成します
		/// </summary>
		public GridLines Clone()
		{
			// The clone copies the style settings and layer but not m_Visible, m_Enabled or any
			// event subscribers. Each line is rebuilt, including its Visible and Enabled flags,
			// and Info is cloned, so Info must be non-null on every line.
			GridLines retGridLines = new GridLines(m_Color, m_ShadowColor, m_Width, m_Style, m_Layer);
			for(int i = 0; i < Count; i++)
			{
				LineObject line = (LineObject)List[i];
				LineObject copyOfLine = new LineObject(line.Start, line.End, line.Name, line.Color, line.Width, line.Style, line.Layer, line.Visible, line.Enabled);
				copyOfLine.Tag = line.Tag;
				copyOfLine.Locked = line.Locked;
				copyOfLine.Info = line.Info.Clone();
				retGridLines.Add(copyOfLine);
			}
			return retGridLines;
		}

		/// <summary>
		/// 指定した線と交わる線を返す
		/// </summary>
		/// <param name="line">指定した線</param>
		/// <param name="includeExt">指定した線の延長線も考慮する場合 True</param>
		public Lines GetCrossLines(LineObject line, bool includeExt)
		{
			// Matches are returned in collection order, and the result holds the same LineObject
			// instances, not copies.
			Lines retLines = new Lines();
			for(int i = 0; i < Count; i++)
			{
				//---------------------------
				//交わってる線があったら返す
				//---------------------------
				if(this[i].HasCrossPoint(line, includeExt) == true)
				{
					((IList)retLines).Add(this[i]);
				}
			}
			return retLines;
		}

		/// <summary>
		/// 属性情報をDataTableで返す
		/// </summary>
		public DataTable GetProperties()
		{
			// Any failure while building the table is rethrown as ConvertDataTableException, which
			// keeps only the original message.
			DataTable retTbl = new DataTable("GridLine");
			DataColumn col = null;
			
			try
			{
				//--------------------
				//テーブル列を作成
				//--------------------
				col = new DataColumn("Index", typeof(int));
				retTbl.Columns.Add(col);

				col = new DataColumn("Id", typeof(int));
				retTbl.Columns.Add(col);

				col = new DataColumn("SX", typeof(float));
				retTbl.Columns.Add(col);

				col = new DataColumn("SY", typeof(float));
				retTbl.Columns.Add(col);

				col = new DataColumn("EX", typeof(float));
				retTbl.Columns.Add(col);

				col = new DataColumn("EY", typeof(float));
				retTbl.Columns.Add(col);

				col = new DataColumn("Name", typeof(string));
				retTbl.Columns.Add(col);

				col = new DataColumn("Color", typeof(int));
				retTbl.Columns.Add(col);

				col = new DataColumn("LineWidth", typeof(float));
				retTbl.Columns.Add(col);

				col = new DataColumn("LineStyle", typeof(DashStyle));
				retTbl.Columns.Add(col);

				col = new DataColumn("Layer", typeof(string));
				retTbl.Columns.Add(col);

				//--------------------
				//テーブル行を作成
				//--------------------
				for(int i = 0; i < Count; i++)
				{
					LineObject line = this[i];
					// As a side effect of exporting, every line loses its highlight.
					if(line.HighLight == true) line.HighLight = false;
					DataRow row = retTbl.NewRow();
					row["Index"]	= i;
					row["Id"]		= line.Id;
					row["SX"]		= line.Start.X;
					row["SY"]		= line.Start.Y;
					row["EX"]		= line.End.X;
					row["EY"]		= line.End.Y;
					row["Name"]		= line.Name;
					// Color is stored as an ARGB int, which Color.FromArgb turns back into the
					// same color.
					row["Color"]	= line.Color.ToArgb();
					row["LineWidth"]= line.Width;
					row["LineStyle"]= line.Style;
					row["Layer"]	= line.Layer;
					retTbl.Rows.Add(row);
				}

				return retTbl;
			}
			catch(Exception ex)
			{
				throw new ConvertDataTableException(ex.Message, m_ClassName);
			}
			finally
			{
				if(col != null) col.Dispose();
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Both handlers ignore the sender, so listeners cannot tell from these events which line
		/// changed.
		/// </summary>
		private void BeforeDataChange(object sender, EventArgs e)
		{
			OnBeforeChange();
		}
		private void DataChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		#endregion

	}
}
