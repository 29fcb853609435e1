using System;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// テキストに関する情報をもつクラスです。
	/// </summary>
	public class StringObject
	{
		// Constructors ////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// StringObjectのコンストラクタです。
		/// </summary>
		public StringObject() {
			// Changes to the detail table are forwarded as this object's own DataChanged.
			m_Info.DataChanged += new EventHandler( m_Info_DataChanged );
		}

		/// <summary>
		/// StringObjectのコンストラクタです。
		/// </summary>
		/// <param name="text">文字列</param>
		/// <param name="leftTop">左上座標</param>
		/// <param name="angle">文字列の角度</param>
		/// <param name="font">フォント</param>
		/// <param name="color">色</param>
		/// <param name="layer">レイヤ名</param>
		/// <param name="visible">表示/非表示</param>
		/// <param name="enabled">有効/無効</param>
		public StringObject(string text, PointF leftTop, float angle, Font font, Color color, string layer, bool visible, bool enabled) {
			m_Text = text;
			m_Font = font;
			m_Color = color;
			m_LeftTop = leftTop;
			m_Angle = angle;
			m_Layer = layer;
			m_Visible = visible;
			m_Enabled = enabled;
			m_Info.DataChanged += new EventHandler( m_Info_DataChanged );
		}

		/// <summary>
		/// StringObjectのコンストラクタです。
		/// </summary>
		/// <param name="text">文字列</param>
		/// <param name="leftTop">左上座標</param>
		/// <param name="angle">文字列の角度</param>
		/// <param name="font">フォント</param>
		/// <param name="color">色</param>
		/// <param name="layer">レイヤ名</param>
		public StringObject(string text, PointF leftTop, float angle, Font font, Color color, string layer) {
			m_Text = text;
			m_Font = font;
			m_Color = color;
			m_LeftTop = leftTop;
			m_Angle = angle;
			m_Layer = layer;
			m_Info.DataChanged += new EventHandler( m_Info_DataChanged );
		}

		/// <summary>
		/// StringObjectのコンストラクタです。
		/// </summary>
		/// <param name="text">文字列</param>
		/// <param name="leftTop">左上座標</param>
		/// <param name="angle">文字列の角度</param>
		/// <param name="font">フォント</param>
		/// <param name="color">色</param>
		public StringObject(string text, PointF leftTop, float angle, Font font, Color color) {
			m_Text = text;
			m_Font = font;
			m_Color = color;
			m_LeftTop = leftTop;
			m_Angle = angle;
			m_Info.DataChanged += new EventHandler( m_Info_DataChanged );
		}

		/// <summary>
		/// StringObjectのコンストラクタです。
		/// </summary>
		/// <param name="text">文字列</param>
		/// <param name="leftTop">左上座標</param>
		/// <param name="angle">文字列の角度</param>
		public StringObject(string text, PointF leftTop, float angle) {
			m_Text = text;
			m_LeftTop = leftTop;
			m_Angle = angle;
			m_Info.DataChanged += new EventHandler( m_Info_DataChanged );
		}

		/// <summary>
		/// StringObjectのコンストラクタです。
		/// </summary>
		/// <param name="text">文字列</param>
		/// <param name="font">フォント</param>
		/// <param name="angle">文字列の角度</param>
		public StringObject(string text, Font font, float angle) {
			m_Text = text;
			m_Font = font;
			m_Angle = angle;
			m_Info.DataChanged += new EventHandler( m_Info_DataChanged );
		}


		// Public members //////////////////////////////////////////////////////////////////////////

		public string				m_ClassName			= "StringObject";		// クラス名
		private int					m_Id				= -1;					// ID

		private string				m_Text				= String.Empty;			// テキスト
		private Font				m_Font				= new Font( "ＭＳ ゴシック", 9 );
																				// フォント
		private Color				m_Color				= Color.Black;			// テキスト色
		private PointF				m_LeftTop			= new PointF();			// 左上座標
		private float				m_Angle				= 0.0F;					// 文字列の角度
		private SizeF				m_Size				= SizeF.Empty;			// 文字列サイズ
		private SizeF				m_TextSize			= SizeF.Empty;			// 文字数によるサイズ

		private string				m_Layer				= String.Empty;			// テキストが属するレイヤ
		private string				m_Tag				= String.Empty;			// タグ
		private bool				m_Locked			= false;				// 移動できないようにするフラグ

		private bool				m_HighLight			= false;				// 強調表示の有無
		private Color				m_HighLightColor	= Color.Yellow;			// 強調表示色 
		private Color				m_OriginalColor		= Color.Black;			// 表示色 

		private bool				m_Visible			= true;					// 表示/非表示を決定するフラグ
		private bool				m_Enabled			= true;					// 有効/無効を決定するフラグ

		private HashtableEx			m_Info				= new HashtableEx();	// 詳細情報


		// Properties //////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// このインスタンスのクラス名
		/// </summary>
		public string ClassName {
			get { return m_ClassName; }
		}

		/// <summary>
		/// テキストのid
		/// </summary>
		public int Id {
			get { return m_Id; }
			set { m_Id = value; }
		}
	
		/// <summary>
		/// テキスト
		/// </summary>
		public string Text {
			get { return m_Text; }
			set { if ( BeforeDataChange != null ) BeforeDataChange( this, EventArgs.Empty );
				  m_Text = value;
				  // Editing the text clears the highlight before listeners are told, so they never
				  // see the highlight colour as the stored colour.
				  if ( m_HighLight )							HighLight = false;
				  if ( DataChanged != null )				DataChanged( this, EventArgs.Empty );
				}
		}

		/// <summary>
		/// フォント
		/// </summary>
		public Font Font {
			get { return m_Font; }
			// Unlike most setters, changing the font or colour keeps any highlight on.
			set { if ( BeforeDataChange != null ) BeforeDataChange( this, EventArgs.Empty );
				  m_Font = value;
				  if ( DataChanged != null )				DataChanged( this, EventArgs.Empty );
				}
		}
	
		/// <summary>
		/// 色
		/// </summary>
		public Color Color {
			get { return m_Color; }
			// While highlighted, a colour set here is replaced by the saved original when
			// highlighting is switched off.
			set { if ( BeforeDataChange != null ) BeforeDataChange( this, EventArgs.Empty );
				  m_Color = value;
				  if ( DataChanged != null )				DataChanged( this, EventArgs.Empty );
				}
		}
	
		/// <summary>
		/// 座標
		/// </summary>
		public PointF LeftTop {
			get { return m_LeftTop; }
			set { if ( BeforeDataChange != null ) BeforeDataChange( this, EventArgs.Empty );
				m_LeftTop = value;
				  if ( m_HighLight )							HighLight = false;
				  if ( DataChanged != null )				DataChanged( this, EventArgs.Empty );
				}
		}

		/// <summary>
		/// 文字列の角度
		/// </summary>
		public float Angle {
			get { return m_Angle; }
			set { if ( BeforeDataChange != null ) BeforeDataChange( this, EventArgs.Empty );
				  m_Angle = value;
				  if ( m_HighLight )							HighLight = false;
				  if ( DataChanged != null )				DataChanged( this, EventArgs.Empty );
				}
		}

		/// <summary>
		/// テキストがあるレイヤ
		/// </summary>
		public string Layer {
			get { return m_Layer; }
			set { if ( BeforeDataChange != null ) BeforeDataChange( this, EventArgs.Empty );
				  m_Layer = value;
				  if ( m_HighLight )							HighLight = false;
				  if ( DataChanged != null )				DataChanged( this, EventArgs.Empty );
				}
		}

		/// <summary>
		/// テキストのタグ
		/// </summary>
		public string Tag {
			get { return m_Tag; }
			set { if ( BeforeDataChange != null ) BeforeDataChange( this, EventArgs.Empty );
				  m_Tag = value;
				  if ( m_HighLight )							HighLight = false;
				  if ( DataChanged != null )				DataChanged( this, EventArgs.Empty );
				}
		}

		/// <summary>
		/// 移動できないようにするフラグ
		/// </summary>
		public bool Locked {
			get { return m_Locked; }
			set { if ( BeforeDataChange != null ) BeforeDataChange( this, EventArgs.Empty );
				  m_Locked = value;
				  if ( m_HighLight )							HighLight = false;
				  if ( DataChanged != null )				DataChanged( this, EventArgs.Empty );
				}
		}

		/// <summary>
		/// 文字列サイズ
		/// </summary>
		public SizeF Size {
			get { return m_Size; }
			// Size is not measured here; Rotate uses it to shift the corner, so it must be set
			// before rotating.
			set { m_Size = value; }
		}

		/// <summary>
		/// 文字数によるサイズ
		/// </summary>
		public SizeF TextSize {
			get { return m_TextSize; }
			set { m_TextSize = value; }
		}

		/// <summary>
		/// Hashtableの拡張詳細情報です。
		/// </summary>
		public HashtableEx Info {
			get { return m_Info; }
			// Swapping Info moves the DataChanged handler, so changes to the new table reach this
			// object.
			set { if ( m_Info != null )						m_Info.DataChanged -= new EventHandler( m_Info_DataChanged );
				  m_Info = value;
				  if ( m_Info != null )						m_Info.DataChanged += new EventHandler( m_Info_DataChanged );
				}
		}


		/// <summary>
		/// 強調表示の有無
		/// </summary>
		public bool HighLight {
			get { return m_HighLight; }
			set {
					m_HighLight = value;
					if ( m_HighLight ) {
						// The original colour is saved only when it differs from the highlight
						// colour, so switching highlighting on twice does not lose the real
						// colour.
						if ( m_Color != m_HighLightColor ) m_OriginalColor = m_Color;
						m_Color = m_HighLightColor;
					}
					else {
						// Turning highlighting off restores the saved colour even if it was never
						// on; that colour starts as black.
						m_Color = m_OriginalColor;
					}
				}
		}

		/// <summary>
		/// 表示のフラグ
		/// </summary>
		public bool Visible {
			get { return m_Visible; }
			set { m_Visible = value; }
		}

		/// <summary>
		/// 有効のフラグ
		/// </summary>
		public bool Enabled {
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}


		// Events //////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// 情報が変更される直前に発生します。
		/// </summary>
		public event EventHandler BeforeDataChange;
		/// <summary>
		/// 情報が変更された後に発生します。
		/// </summary>
		public event EventHandler DataChanged;


		// Methods /////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// 指定したグラフィックス上の文字列サイズを取得します。
		/// </summary>
		/// <param name="g">文字列を描くグラフィック</param>
		/// <returns>文字列のピクセル単位の幅と高さが含まれている Size 構造体。</returns>
		public Size GetSize(Graphics g) {
			SizeF size = g.MeasureString( Text, Font );
			// Fractions are truncated, so the returned size can be up to one pixel smaller than
			// the measured size.
			return new Size( (int)size.Width, (int)size.Height);
		}

		/// <summary>
		/// 文字列をコピーします。
		/// </summary>
		/// <returns>コピーした文字列</returns>
		public StringObject Clone() {
			// Font is shared with the copy, not duplicated; Info is cloned so detail edits stay
			// separate.
			StringObject textCopy = new StringObject( m_Text, m_LeftTop, m_Angle, m_Font, m_Color, m_Layer, m_Visible, m_Enabled );
			// Going through the setters on the fresh copy raises no events, because nothing has
			// subscribed to it yet.
			textCopy.Tag		= m_Tag;
			textCopy.Locked		= m_Locked;
			textCopy.Info		= m_Info.Clone();
			return textCopy;
		}

		/// <summary>
		/// Changes angle of the string, and moves the corner to the rotated position.
		/// </summary>
		/// <param name="center">Center of rotating.</param>
		/// <param name="angle">Angle to rotate.</param>
		public void Rotate(PointF center, float angle){

			// A zero turn leaves both the corner and the angle untouched.
			if(angle == 0)
				return;

			// The corner is rotated about the centre first; the angle fix-ups below then shift it
			// by the measured Size so the text box lands where the rotated text would start.
			m_LeftTop = DrawingPanel.GetRotatedPoint(m_LeftTop, center, angle);

			m_Angle += angle;

			// Only the right-angle totals 0, 90, 180 and 270 are adjusted; any other total keeps
			// the raw sum and the rotated corner unchanged. For example, 90 then 90 gives 180,
			// which is stored as 0 with the corner moved back by Width and down by Height.
			if(m_Angle == 0){
				if(angle == 90)
					m_LeftTop = new PointF(m_LeftTop.X - m_Size.Width, m_LeftTop.Y + m_Size.Height);
			}
			else if(m_Angle == 90){
				// A total of 90 is stored as -90, so stored angles stay within 0 and -90 for these
				// cases; the corner shift applies only when this call's step was 180.
				m_Angle = -90;
				if(angle == 180)
					m_LeftTop = new PointF(m_LeftTop.X - m_Size.Height, m_LeftTop.Y - m_Size.Width);
			}
			else if(m_Angle == 180){
				// Upside-down text is stored as unrotated text; the corner shift stands in for the
				// half turn.
				m_Angle = 0;
				if(angle == 180)
					m_LeftTop = new PointF(m_LeftTop.X - m_Size.Width, m_LeftTop.Y + m_Size.Height);
			}
			else if(m_Angle == 270){
				// A total of 270 is also stored as -90; the corner shifts only when this single
				// call turned by 270.
				m_Angle = -90;
				if(angle == 270)
					m_LeftTop = new PointF(m_LeftTop.X - m_Size.Height, m_LeftTop.Y - m_Size.Width);
			}
		}

		/// <summary>
		/// Mirrors the position of the string about a horizontal or vertical line.
		/// </summary>
		public void Invert(LineObject line, SizeF size) {
			float resultX = m_LeftTop.X;
			float resultY = m_LeftTop.Y;

			// Only horizontal or vertical mirror lines move the text; any other line leaves
			// LeftTop as it was.
			if(line.IsHorizontal){
				resultY -= line.Start.Y;
				resultY = -resultY;
				resultY += line.Start.Y;
				// Reflecting the top edge makes it the bottom, so the height is added back. With
				// line Y 10, top 4 and height 3, the result is 16 + 3 = 19.
				resultY += size.Height;
			}
			else if(line.IsVertical){
				resultX -= line.Start.X;
				resultX = -resultX;
				resultX += line.Start.X;
				// Same idea horizontally: with line X 10, left 4 and width 3, the result is 16 - 3
				// = 13.
				resultX -= size.Width;
			}

			m_LeftTop = new PointF(resultX, resultY);
		}

		/// <summary>
		/// コピーする情報を取得します。
		/// </summary>
		/// <param name="s">コピーするテキスト</param>
		public void CopyData(StringObject s) {
			// Position, size, id, visibility and highlight state are kept; no change events are
			// raised here.
			m_Text			= s.Text;
			m_Angle			= s.Angle;
			m_Font			= s.Font;
			m_Color			= s.Color;
			m_Layer			= s.Layer;
			m_Tag			= s.Tag;
			m_Locked		= s.Locked;
			// The new table gets the DataChanged handler, so later detail edits are forwarded.
			Info			= s.Info.Clone();
		}

		/// <summary>
		/// Detail edits clear the highlight just as property edits do, but no BeforeDataChange
		/// event is raised.
		/// </summary>
		private void m_Info_DataChanged(object sender, EventArgs e) {
			if ( m_HighLight )							HighLight = false;
			if ( DataChanged != null )					DataChanged( this, EventArgs.Empty );
		}
	}
}
