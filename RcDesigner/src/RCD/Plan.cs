/*
 * Draws a structural floor plan into a Drawing: title-block text, a member list, grid axes with
 * dimensions, and the outlines, bars and labels of columns, beams, walls, slabs and footings taken
 * from the DrawingPanel's layers. Draw is the only public method and runs the private Draw*
 * methods in a fixed order. The element methods each select panel objects by layer name, look up
 * their section through the Rcd instance, shift plan coordinates by m_Origin and add entities to
 * the shared Drawing. The constructor copies scale and text settings from the Drawing, and the
 * write-only properties must be set before Draw, Floor above all, because it chooses both the
 * layer names and which member kinds are drawn. A Floor of "F" is handled as the foundation plan,
 * which reads the Rcd base floor's beam and slab layers plus the "Footing" layer.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text ;

using SYRALIO;

namespace RCD
{
	/// <summary>
	/// Plan の概要の説明です。
	/// </summary>
	public class Plan
	{
		/// <summary>
		/// Appended to wrapped exception messages so a failure names the method that raised it, for
		/// example "(Plan.DrawBaseLine)".
		/// </summary>
		private string m_ClassName = "Plan" ;

		/// <summary>
		/// Must not be null: every method dereferences it directly for section lookups, floor names
		/// and the title-block text.
		/// </summary>
		private Rcd m_Rcd = null ;
		/// <summary>
		/// Supplies the Points, Lines, Polygons and BaseLines collections scanned by the draw
		/// methods; objects are picked by comparing their Layer string, such as "Beam_" plus a
		/// floor name.
		/// </summary>
		private DrawingPanel m_Dp = null ;
		/// <summary>
		/// Receives every entity; the constructor reads its settings, so a null drawing fails there
		/// before DrawInfo's null check is ever reached.
		/// </summary>
		private Drawing m_Drawing = null ;
		
		/// <summary>
		/// Empty until the Floor property is set; "F" selects the foundation plan, any other value
		/// is joined onto "Column_", "Beam_", "Wall_" and "Slab_" to form the layer names searched
		/// on the panel.
		/// </summary>
		private string m_Floor = string.Empty ;
		/// <summary>
		/// Added to every plan-geometry point; the title block and member list ignore it and use
		/// fixed scaled positions instead.
		/// </summary>
		private PointF m_Origin = PointF.Empty ;
		private string m_DrawingTitle = string.Empty ;
		/// <summary>
		/// Printed centred in the drawing-number cell only when non-empty.
		/// </summary>
		private string m_DrawingNumber = string.Empty ;
		/// <summary>
		/// Paper positions, text-width estimates and axis overruns are multiplied by this value, so
		/// at 100 a 6-unit paper offset becomes 600 model units.
		/// </summary>
		private float m_Scale = 1 ;
		private string m_TextStyle = "2.5x2.5" ;
		private float m_TextHeight = 2.5f ;
		private float m_DimensionTextHeight = 2.5f ;
		private float m_DimensionPitch = 4 ;
		/// <summary>
		/// Distance in paper units by which grid axes run past the drawing area on each side;
		/// recomputed from the text height in the constructor and in the TextHeight setter.
		/// </summary>
		private float m_ExtRatio = 25 ;
		/// <summary>
		/// Switches read by Draw: the list flag gates DrawMemberList, while the bar and code flags
		/// are passed to every element method.
		/// </summary>
		private bool m_DrawList = true ;
		private bool m_DrawBar = true ;
		private bool m_DrawCode = true ;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Plan( Rcd rcd , DrawingPanel dp , Drawing dwg )
		{
			m_Rcd = rcd ;
			m_Dp = dp ;
			m_Drawing = dwg ;
			// These are copies: later changes through the Scale or TextStyle setters affect only
			// this plan, not the Drawing.
			m_Scale = m_Drawing.Scale ;
			m_TextStyle = m_Drawing.TextStyle ;
			m_TextHeight = m_Drawing.TextHeight ;
			m_DimensionTextHeight = m_Drawing.DimensionTextHeight ;
			// Used in DrawBaseLine as both the dimension offset and the dimension extension
			// length.
			m_DimensionPitch = 4 ;
			// Truncated to an int before storing, so a text height of 2.5 gives (int)12.5 = 12.
			m_ExtRatio = (int)( 5 * m_TextHeight ) ;
		}
		/// <summary>
		/// クラス名
		/// </summary>
		public string ClassName
		{
			get
			{
				return m_ClassName ;
			}
		}
		public Drawing Drawing
		{
			get
			{
				return m_Drawing ;
			}
		}
		/// <summary>
		/// 位置
		/// </summary>
		public PointF Origin
		{
			set
			{
				// Must be assigned before Draw; otherwise plan geometry is placed with a (0,0)
				// offset.
				m_Origin = value ;
			}
		}
		/// <summary>
		/// 階名
		/// </summary>
		public string Floor
		{
			set
			{
				// Not validated: the exact string is compared with "F" and concatenated into layer
				// names, so it must match the layer suffixes used on the panel.
				m_Floor = value ;
			}
		}
		/// <summary>
		/// タイトル
		/// </summary>
		public string Title
		{
			set
			{
				m_DrawingTitle = value ;
			}
		}
		/// <summary>
		/// 縮尺値
		/// </summary>
		public float Scale
		{
			set
			{
				// Changes only this plan's multiplier for positions, widths and axis overruns; the
				// Drawing's own Scale keeps the value copied at construction.
				m_Scale = value ;
			}
		}
		public string TextStyle
		{
			set
			{
				m_TextStyle = value ;
			}
		}
		public float TextHeight
		{
			set
			{
				m_TextHeight = value ;
				// Uses a factor of 9 where the constructor uses 5, so a height of 2.5 gives
				// (int)22.5 = 22, and setting this after construction lengthens the axis overrun.
				m_ExtRatio = (int)( 9 * m_TextHeight ) ;
			}
		}
		public float DimensionTextHeight
		{
			set
			{
				m_DimensionTextHeight = value ;
			}
		}
		public bool DrawList
		{
			set
			{
				m_DrawList = value ;
			}
		}
		public bool DrawBar
		{
			set
			{
				m_DrawBar = value ;
			}
		}
		public bool DrawCode
		{
			set
			{
				m_DrawCode = value ;
			}
		}
		/// <summary>
		/// 伏図を描画する
		/// </summary>
		public void Draw()
		{
			try
			{
				// Created fresh on each call; SetPlan runs before DrawBaseLine, which reads its
				// Sx, Sy, Ex and Ey as the plan extent.
				DrawingArea da = new DrawingArea( m_Rcd , m_Dp ) ;
				da.SetPlan() ;
				// The title block and member list use fixed paper positions, so they do not depend
				// on the drawing area.
				DrawInfo() ;
				if ( m_DrawList ) DrawMemberList() ;
				DrawBaseLine( da ) ;
				// The foundation plan draws no columns or walls and adds footings; other floors
				// draw columns, including those of the floor below, and then beams, walls and
				// slabs.
				if ( m_Floor == "F" )
				{
					DrawBeam( m_DrawBar , m_DrawCode ) ;
					DrawSlab( m_DrawBar , m_DrawCode ) ;
					DrawFooting( m_DrawBar , m_DrawCode ) ;
				}
				else
				{
					DrawColumn( m_DrawBar , m_DrawCode ) ;
					DrawBeam( m_DrawBar , m_DrawCode ) ;
					DrawWall( m_DrawBar , m_DrawCode ) ;
					DrawSlab( m_DrawBar , m_DrawCode ) ;
				}
			}
			catch ( Exception ex )
			{
				// Only the message is carried into the new exception; the inner methods have
				// already appended their own method name to it.
				throw new ApplicationException( ex.Message ) ;
			}
		}
		/// <summary>
		/// Infoを描画する
		/// </summary>
		private void DrawInfo()
		{
			try
			{
				// Returns without writing anything when there is no drawing, which leaves the
				// title block empty.
				if ( m_Drawing == null ) return ;

				string layer = DxfLayerEnum.BORDER.ToString() ;
				string style = "3x3" ;
				float height = 3 ;
				int count = 0 ;
				float w = 0 ;
				PointF pt = PointF.Empty ;
				bool flag = true ;
				
				style = "2x2" ;
				height = 2 ;
				string content = "作成年月日" ;
				// Fixed paper positions of the label row, multiplied by the scale to land at model
				// coordinates.
				pt = new PointF( 6 * m_Scale , -126 * m_Scale ) ;
				m_Drawing.AddText( layer , content , height , pt , style , 0 ) ;
				
				content = "承認" ;
				pt = new PointF( 3.5f * m_Scale , -133.5f * m_Scale ) ;
				m_Drawing.AddText( layer , content , height , pt , style , 0 ) ;
				content = "担当" ;
				pt = new PointF( 14.5f * m_Scale , -133.5f * m_Scale ) ;
				m_Drawing.AddText( layer , content , height , pt , style , 0 ) ;

				content = "縮  尺" ;
				pt = new PointF( 30 * m_Scale , -126 * m_Scale ) ;
				m_Drawing.AddText( layer , content , height , pt , style , 0 ) ;

				content = "工事名称" ;
				pt = new PointF( 46 * m_Scale , -126 * m_Scale ) ;
				m_Drawing.AddText( layer , content , height , pt , style , 0 ) ;

				content = "図面名称" ;
				pt = new PointF( 116.5f * m_Scale , -126 * m_Scale ) ;
				m_Drawing.AddText( layer , content , height , pt , style , 0 ) ;

				content = "図面番号" ;
				pt = new PointF( 188.5f * m_Scale , -126 * m_Scale ) ;
				m_Drawing.AddText( layer , content , height , pt , style , 0 ) ;

				// Each company line is drawn only when non-empty, left-bottom aligned and stacked
				// from Y -128 down to -137.
				if ( m_Rcd.MyCompany != string.Empty )
				{
					style = "3x3" ;
					height = 3 ;
					pt = new PointF( -96 * m_Scale , -128 * m_Scale ) ;
					m_Drawing.AddText( layer , (int)DxfAlignEnum.LeftBottom , m_Rcd.MyCompany , height , pt , style , 0 ) ;
				}
				if ( m_Rcd.MyAddress != string.Empty )
				{
					style = "2x2" ;
					height = 2 ;
					pt = new PointF( -94 * m_Scale , -131 * m_Scale ) ;
					m_Drawing.AddText( layer , (int)DxfAlignEnum.LeftBottom , m_Rcd.MyAddress , height , pt , style , 0 ) ;
				}
				if ( m_Rcd.MyPhone != string.Empty )
				{
					style = "2x2" ;
					height = 2 ;
					pt = new PointF( -94 * m_Scale , -134 * m_Scale ) ;
					m_Drawing.AddText( layer , (int)DxfAlignEnum.LeftBottom , m_Rcd.MyPhone , height , pt , style , 0 ) ;
				}
				if ( m_Rcd.MyUrl != string.Empty )
				{
					style = "2x2" ;
					height = 2 ;
					pt = new PointF( -94 * m_Scale , -137 * m_Scale ) ;
					m_Drawing.AddText( layer , (int)DxfAlignEnum.LeftBottom , m_Rcd.MyUrl , height , pt , style , 0 ) ;
				}

				// Staff names containing "Admin" are skipped. The name is centred on X 16.5 by
				// subtracting half its estimated width, where each Shift_JIS byte counts as half
				// the text height, so a double-byte character counts as one full height.
				if ( m_Rcd.Staff != string.Empty && m_Rcd.Staff.IndexOf( "Admin" ) == -1 )
				{
					count = System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( m_Rcd.Staff ) ;
					style = "2.5x2.5" ;
					height = 2.5f ;
					w = 0.5f * height * count * m_Scale ;
					pt = new PointF( 16.5f * m_Scale - 0.5f * w , -137.5f * m_Scale ) ;
					m_Drawing.AddText( layer , (int)DxfAlignEnum.LeftBottom , m_Rcd.Staff , height , pt , style , 0 ) ;
				}
				
				if ( m_Rcd.JobTitle != string.Empty )
				{
					style = "3x3" ;
					height = 3 ;
					pt = new PointF( 46 * m_Scale , -133.5f * m_Scale ) ;
					m_Drawing.AddText( layer , m_Rcd.JobTitle , height , pt , style , 0 ) ;
				}
				if ( m_DrawingTitle != string.Empty )
				{
					style = "3x3" ;
					height = 3 ;
					pt = new PointF( 117 * m_Scale , -133.5f * m_Scale ) ;
					m_Drawing.AddText( layer , m_DrawingTitle , height , pt , style , 0 ) ;
				}
				if ( m_DrawingNumber != string.Empty )
				{
					style = "3x3" ;
					height = 3 ;
					count = System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( m_DrawingNumber ) ;
					w = 0.5f * height * count * m_Scale ;
					// Centred on X 192.5 with the same byte-count width estimate as the staff
					// name.
					pt = new PointF( 192.5f * m_Scale - 0.5f * w , -133.5f * m_Scale ) ;
					m_Drawing.AddText( layer , m_DrawingNumber , height , pt , style , 0 ) ;
				}
				if ( flag )
				{
					// Scale text centred on X 33: at scale 100, "1/100" is 5 bytes, so w = 0.5 × 3
					// × 5 × 100 = 750 and x = 3300 − 375 = 2925.
					string s = "1/" + m_Scale.ToString() ;
					count = System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( s ) ;
					style = "3x3" ;
					height = 3 ;
					w = 0.5f * height * count * m_Scale ;
					pt = new PointF( 33 * m_Scale - 0.5f * w , -133.5f * m_Scale ) ;
					m_Drawing.AddText( layer , (int)DxfAlignEnum.LeftBottom , s , height , pt , style , 0 ) ;
				}
				if ( flag )
				{
					// Today's date in yyyy/MM/dd form, 10 bytes wide by the estimate, centred on X
					// 11 at Y -130.
					string s = DateTime.Today.ToString( "yyyy/MM/dd" ) ;
					count = System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( s ) ;
					style = "3x3" ;
					height = 3 ;
					w = 0.5f * height * count * m_Scale ;
					pt = new PointF( 11 * m_Scale - 0.5f * w , -130 * m_Scale ) ;
					m_Drawing.AddText( layer , (int)DxfAlignEnum.LeftBottom , s , height , pt , style , 0 ) ;
				}

			}
			catch ( Exception ex )
			{
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".DrawInfo)" ) ;
			}
		}
		/// <summary>
		/// 部材リストを描画する
		/// </summary>
		private void DrawMemberList()
		{
			try
			{
				// List entries go on the TEXT layer, not on the element layers.
				string layer = DxfLayerEnum.TEXT.ToString() ;
				// The foundation list holds base-floor beams, foundation slabs with bars and
				// footings; other floors list the columns, beams and slabs of m_Floor.
				if ( m_Floor == "F" )
				{
					List<string> lstBeam = new List<string>() ;
					List<string> lstSlab = new List<string>() ;
					List<string> lstFooting = new List<string>() ;
					
					// Beam
					for ( int i = 0 ; i < m_Dp.Lines.Count ; i ++ )
					{
						// Collects each section name once, in order of first appearance; lines
						// whose section lookup returns null are left out.
						if ( m_Dp.Lines[i].Layer == "Beam_" + m_Rcd.BaseFloor )
						{
							LineObject line = m_Dp.Lines[i] ;
							SecBeam secBeam = m_Rcd.GetSecBeam( line ) ;
							if ( secBeam != null )
							{
								if ( ! lstBeam.Contains( secBeam.Name ) ) lstBeam.Add( secBeam.Name ) ;
							}
						}
					}
					// Slab
					for ( int i = 0 ; i < m_Dp.Polygons.Count ; i ++ )
					{
						if ( m_Dp.Polygons[i].Layer == "Slab_" + m_Rcd.BaseFloor )
						{
							PolygonObject poly = m_Dp.Polygons[i] ;
							SecSlab secSlab = m_Rcd.GetSecSlab( poly ) ;
							// Only slabs that have bars and are marked foundation enter this list,
							// while DrawSlab draws foundation slab outlines without the HasBar
							// test.
							if ( secSlab != null && secSlab.HasBar && secSlab.IsFoundation )
							{
								if ( ! lstSlab.Contains( secSlab.Name ) ) lstSlab.Add( secSlab.Name ) ;
							}
						}
						else if ( m_Dp.Polygons[i].Layer == "Footing" )
						{
							PolygonObject poly = m_Dp.Polygons[i] ;
							SecFooting secFooting = m_Rcd.GetSecFooting( poly ) ;
							if ( secFooting != null )
							{
								if ( ! lstFooting.Contains( secFooting.Name ) ) lstFooting.Add( secFooting.Name ) ;
							}
						}
					}

					// Sorted so each group prints in name order, whatever the order of the panel
					// objects.
					lstBeam.Sort() ;
					lstSlab.Sort() ;
					lstFooting.Sort() ;

					// The list block starts at paper (120, 133) and moves down 3.5 paper units for
					// each row of text, with no origin offset.
					float x = 120 * m_Scale ;
					float y = 133 * m_Scale ;
					float h = 3.5f * m_Scale ;
					for ( int i = 0 ; i < lstBeam.Count ; i ++ )
					{
						// Prefers a base-floor section with that name and falls back to the first
						// section with the name on any floor.
						SecBeam secBeam = m_Rcd.SecBeams.Find( delegate( SecBeam b ) {return b.Floor == m_Rcd.BaseFloor && b.Name == lstBeam[i];} ) ;
						if ( secBeam == null ) secBeam = m_Rcd.SecBeams.Find( delegate( SecBeam b ) {return b.Name == lstBeam[i];} ) ;
						// Continuation rows start with one space per Shift_JIS byte of the name,
						// so their spec text lines up under the first row's spec.
						int count = System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( secBeam.Name ) ;
						string tab = new string( ' ' , count ) ;
						string content = secBeam.Name + secBeam.GetSpec( "START" ) ;
						PointF pt = new PointF( x , y ) ;
						m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						// Every beam gets a START row; "３種配筋" adds CENTER and END rows, "２種配筋"
						// adds only END. A "３種配筋" beam therefore uses three rows, and y drops 3 ×
						// 3.5 = 10.5 paper units before the next beam.
						if ( secBeam.Section.IndexOf( "３種配筋" ) != -1 )
						{
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + secBeam.GetSpec( "CENTER" ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						}
						if ( secBeam.Section.IndexOf( "２種配筋" ) != -1 || secBeam.Section.IndexOf( "３種配筋" ) != -1 )
						{
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + secBeam.GetSpec( "END" ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						}
						y -= h ;
					}
					for ( int i = 0 ; i < lstSlab.Count ; i ++ )
					{
						// Slabs are looked up by name only, taking the first match in SecSlabs on
						// any floor.
						SecSlab secSlab = m_Rcd.SecSlabs.Find( delegate( SecSlab s ) {return s.Name == lstSlab[i];} ) ;
						int count = System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( secSlab.Name ) ;
						string tab = new string( ' ' , count ) ;
						// "標準" prints four rows, one for each combination of the two GetSpec
						// flags, so y drops 4 × 3.5 = 14 paper units including the closing step.
						if ( secSlab.BarForm == "標準" )
						{
							PointF pt = new PointF( x , y ) ;
							string content = secSlab.Name + "：" + secSlab.GetSpec( true , true ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + "：" + secSlab.GetSpec( true , false ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + "：" + secSlab.GetSpec( false , true ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + "：" + secSlab.GetSpec( false , false ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						}
						else if ( secSlab.BarForm == "1方向2分割" )
						{
							// For "1方向2分割" the rows are GetSpec(true,true), then
							// GetSpec(true,false) only when not IsSingle, then GetSpec(false,true)
							// with "/" and GetSpec(false,false) appended when not IsSingle: two
							// rows for a single slab, three otherwise.
							PointF pt = new PointF( x , y ) ;
							string content = secSlab.Name + "：" + secSlab.GetSpec( true , true ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
							if ( ! secSlab.IsSingle ) 
							{
								y -= h ;
								pt = new PointF( x , y ) ;
								content = tab + "：" + secSlab.GetSpec( true , false ) ;
								m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
							}
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + "：" + secSlab.GetSpec( false , true ) ;
							if ( ! secSlab.IsSingle ) content += "/" + secSlab.GetSpec( false , false ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						}
						else
						{
							// Any other bar form uses exactly two rows, each joining the
							// false-second-flag spec after "/" unless IsSingle.
							PointF pt = new PointF( x , y ) ;
							string content = secSlab.Name + "：" + secSlab.GetSpec( true , true ) ;
							if ( ! secSlab.IsSingle ) content += "/" + secSlab.GetSpec( true , false ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + "：" + secSlab.GetSpec( false , true ) ;
							if ( ! secSlab.IsSingle ) content += "/" + secSlab.GetSpec( false , false ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						}
						y -= h ;
					}
					// Each footing takes two rows, GetSpec(true) then GetSpec(false); the second y
					// step already moves past it, so no extra step follows.
					for ( int i = 0 ; i < lstFooting.Count ; i ++ )
					{
						SecFooting secFooting = m_Rcd.SecFootings.Find( delegate( SecFooting f ) {return f.Name == lstFooting[i];} ) ;
						int count = System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( secFooting.Name ) ;
						string tab = new string( ' ' , count ) ;
						PointF pt = new PointF( x , y ) ;
						string content = secFooting.Name + "：" + secFooting.GetSpec( true ) ;
						m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						y -= h ;
						pt = new PointF( x , y ) ;
						content = tab + "：" + secFooting.GetSpec( false ) ;
						m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						y -= h ;
					}

				}
				else
				{
					List<string> lstColumn = new List<string>() ;
					List<string> lstBeam = new List<string>() ;
					List<string> lstSlab = new List<string>() ;
					// Column
					for ( int i = 0 ; i < m_Dp.Points.Count ; i ++ )
					{
						// Only this floor's column layer is scanned; DrawColumn also draws the
						// floor below, but those names do not enter the list.
						if ( m_Dp.Points[i].Layer == "Column_" + m_Floor )
						{
							PointObject point = m_Dp.Points[i] ;
							SecColumn secColumn = m_Rcd.GetSecColumn( point ) ;
							if ( secColumn != null )
							{
								if ( ! lstColumn.Contains( secColumn.Name ) ) lstColumn.Add( secColumn.Name ) ;
							}
						}
					}
					// Beam
					for ( int i = 0 ; i < m_Dp.Lines.Count ; i ++ )
					{
						if ( m_Dp.Lines[i].Layer == "Beam_" + m_Floor )
						{
							LineObject line = m_Dp.Lines[i] ;
							SecBeam secBeam = m_Rcd.GetSecBeam( line ) ;
							if ( secBeam != null )
							{
								if ( ! lstBeam.Contains( secBeam.Name ) ) lstBeam.Add( secBeam.Name ) ;
							}
						}
					}
					// Slab
					for ( int i = 0 ; i < m_Dp.Polygons.Count ; i ++ )
					{
						if ( m_Dp.Polygons[i].Layer == "Slab_" + m_Floor )
						{
							PolygonObject poly = m_Dp.Polygons[i] ;
							SecSlab secSlab = m_Rcd.GetSecSlab( poly ) ;
							// Outside the foundation plan a slab needs only HasBar to be listed,
							// not IsFoundation.
							if ( secSlab != null && secSlab.HasBar )
							{
								if ( ! lstSlab.Contains( secSlab.Name ) ) lstSlab.Add( secSlab.Name ) ;
							}
						}
					}

					lstColumn.Sort() ;
					lstBeam.Sort() ;
					lstSlab.Sort() ;

					float x = 120 * m_Scale ;
					float y = 133 * m_Scale ;
					float h = 3.5f * m_Scale ;	// 各部材リストの行数間
					for ( int i = 0 ; i < lstColumn.Count ; i ++ )
					{
						// Same lookup as for beams: a section of this floor first, then the first
						// with the name on any floor.
						SecColumn secColumn = m_Rcd.SecColumns.Find( delegate( SecColumn c ) {return c.Floor == m_Floor && c.Name == lstColumn[i];} ) ;
						if ( secColumn == null ) secColumn = m_Rcd.SecColumns.Find( delegate( SecColumn c ) {return c.Name == lstColumn[i];} ) ;
						int count = System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( secColumn.Name ) ;
						string tab = new string( ' ' , count ) ;
						string content = secColumn.Name + secColumn.GetSpec( true ) ;
						PointF pt = new PointF( x , y ) ;
						m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						// A column without the same bar arrangement gets a second row. It calls
						// GetSpec(false) for the column top.
						if ( ! secColumn.IsSameBarArrangement )
						{
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + secColumn.GetSpec( false ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						}
						y -= h ;
					}
					// Beam and slab rows follow the same row rules as the foundation list, keyed
					// to m_Floor instead of the base floor.
					for ( int i = 0 ; i < lstBeam.Count ; i ++ )
					{
						SecBeam secBeam = m_Rcd.SecBeams.Find( delegate( SecBeam b ) {return b.Floor == m_Floor && b.Name == lstBeam[i];} ) ;
						if ( secBeam == null ) secBeam = m_Rcd.SecBeams.Find( delegate( SecBeam b ) {return b.Name == lstBeam[i];} ) ;
						int count = System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( secBeam.Name ) ;
						string tab = new string( ' ' , count ) ;
						string content = secBeam.Name + secBeam.GetSpec( "START" ) ;
						PointF pt = new PointF( x , y ) ;
						m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						if ( secBeam.Section.IndexOf( "３種配筋" ) != -1 )
						{
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + secBeam.GetSpec( "CENTER" ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						}
						if ( secBeam.Section.IndexOf( "２種配筋" ) != -1 || secBeam.Section.IndexOf( "３種配筋" ) != -1 )
						{
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + secBeam.GetSpec( "END" ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						}
						y -= h ;
					}
					for ( int i = 0 ; i < lstSlab.Count ; i ++ )
					{
						SecSlab secSlab = m_Rcd.SecSlabs.Find( delegate( SecSlab s ) {return s.Name == lstSlab[i];} ) ;
						int count = System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( secSlab.Name ) ;
						string tab = new string( ' ' , count ) ;
						if ( secSlab.BarForm == "標準" )
						{
							PointF pt = new PointF( x , y ) ;
							string content = secSlab.Name + "：" + secSlab.GetSpec( true , true ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + "：" + secSlab.GetSpec( true , false ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + "：" + secSlab.GetSpec( false , true ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + "：" + secSlab.GetSpec( false , false ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						}
						else if ( secSlab.BarForm == "1方向2分割" )
						{
							PointF pt = new PointF( x , y ) ;
							string content = secSlab.Name + "：" + secSlab.GetSpec( true , true ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
							if ( ! secSlab.IsSingle ) 
							{
								y -= h ;
								pt = new PointF( x , y ) ;
								content = tab + "：" + secSlab.GetSpec( true , false ) ;
								m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
							}
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + "：" + secSlab.GetSpec( false , true ) ;
							if ( ! secSlab.IsSingle ) content += "/" + secSlab.GetSpec( false , false ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						}
						else
						{
							PointF pt = new PointF( x , y ) ;
							string content = secSlab.Name + "：" + secSlab.GetSpec( true , true ) ;
							if ( ! secSlab.IsSingle ) content += "/" + secSlab.GetSpec( true , false ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
							y -= h ;
							pt = new PointF( x , y ) ;
							content = tab + "：" + secSlab.GetSpec( false , true ) ;
							if ( ! secSlab.IsSingle ) content += "/" + secSlab.GetSpec( false , false ) ;
							m_Drawing.AddText( layer , content , m_TextHeight , pt , m_TextStyle , 0f ) ;
						}
						y -= h ;
					}
				}

			}
			catch ( Exception ex )
			{
				// The message names the method as DrawList.
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".DrawList)" ) ;
			}

		}
		/// <summary>
		/// 通り軸を描画する
		/// </summary>
		private void DrawBaseLine( DrawingArea da )
		{
			try
			{
				string layer = DxfLayerEnum.BASELINE.ToString() ;
				string dimLayer = DxfLayerEnum.DIMENSION.ToString() ;
				PointF pt1 = PointF.Empty ;
				PointF pt2 = PointF.Empty ;

				// One radius for every axis bubble, so all bubbles match in size.
				float r = m_Rcd.GetCircleRadiusOfBaseLine( m_Dp , m_Scale , m_TextHeight ) ;

				List<float> lstX = new List<float>() ;
				List<float> lstY = new List<float>() ;
				for ( int i = 0 ; i < m_Dp.BaseLines.Count ; i ++ )
				{
					LineObject bObj = m_Dp.BaseLines[i] ;
					// Only base lines with an empty Tag are drawn; tagged lines are skipped
					// entirely and never dimensioned.
					if ( bObj.Tag == string.Empty )
					{
						// Drawing-area extent widened by m_ExtRatio paper units on every side;
						// with a ratio of 12 and a scale of 100, the axes run 1200 units past the
						// area.
						float x1 = da.Sx - m_ExtRatio * m_Scale ;
						float y1 = da.Sy - m_ExtRatio * m_Scale ;
						float x2 = da.Ex + m_ExtRatio * m_Scale ;
						float y2 = da.Ey + m_ExtRatio * m_Scale ;
						string lt = LineTypeEnum.Base.ToString() ;
						// Horizontal axes keep their own Y and take X from the widened area;
						// vertical ones keep their X and take Y from it. Inclined lines keep their
						// own end points and get no bubble or dimension.
						if ( bObj.IsHorizontal )
						{
							pt1 = new PointF( m_Origin.X + x1 , m_Origin.Y + bObj.Sy ) ;
							pt2 = new PointF( m_Origin.X + x2 , m_Origin.Y + bObj.Ey ) ;
							m_Drawing.AddLine( layer , lt , pt1 , pt2 ) ;
							if ( bObj.Name != string.Empty )
							{
								// The bubble centre sits r beyond the axis end, so the circle
								// touches it; the name is centred inside using the
								// half-height-per-byte width estimate.
								PointF cp = new PointF( pt1.X - r , pt1.Y ) ;
								m_Drawing.AddCircle( layer , LineTypeEnum.Continuous.ToString() , cp , r ) ;
								float textWidth = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( bObj.Name ) ;
								PointF textPt = new PointF( cp.X - textWidth / 2 , cp.Y - m_TextHeight * m_Scale / 2 ) ;
								m_Drawing.AddText( layer , bObj.Name , m_TextHeight , textPt , m_TextStyle , 0 ) ;
								cp = new PointF( pt2.X + r , pt2.Y ) ;
								m_Drawing.AddCircle( layer , LineTypeEnum.Continuous.ToString() , cp , r ) ;
								textPt = new PointF( cp.X - textWidth / 2 , cp.Y - m_TextHeight * m_Scale / 2 ) ;
								m_Drawing.AddText( layer , bObj.Name , m_TextHeight , textPt , m_TextStyle , 0 ) ;
								// Only named axes are dimensioned; the raw Y is stored without the
								// origin, which is added again when the dimension is placed.
								lstY.Add( bObj.Sy ) ;
							}
						}
						else if ( bObj.IsVertical )
						{
							pt1 = new PointF( m_Origin.X + bObj.Sx , m_Origin.Y + y1 ) ;
							pt2 = new PointF( m_Origin.X + bObj.Ex , m_Origin.Y + y2 ) ;
							m_Drawing.AddLine( layer , lt , pt1 , pt2 ) ;
							if ( bObj.Name != string.Empty )
							{
								PointF cp = new PointF( pt1.X , pt1.Y - r ) ;
								m_Drawing.AddCircle( layer , LineTypeEnum.Continuous.ToString() , cp , r ) ;
								float textWidth = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( bObj.Name ) ;
								PointF textPt = new PointF( cp.X - textWidth / 2 , cp.Y - m_TextHeight * m_Scale / 2 ) ;
								m_Drawing.AddText( layer , bObj.Name , m_TextHeight , textPt , m_TextStyle , 0 ) ;
								cp = new PointF( pt2.X , pt2.Y + r ) ;
								m_Drawing.AddCircle( layer , LineTypeEnum.Continuous.ToString() , cp , r ) ;
								textPt = new PointF( cp.X - textWidth / 2 , cp.Y - m_TextHeight * m_Scale / 2 ) ;
								m_Drawing.AddText( layer , bObj.Name , m_TextHeight , textPt , m_TextStyle , 0 ) ;
								lstX.Add( bObj.Sx ) ;
							}
						}
						else
						{
							pt1 = new PointF( m_Origin.X + bObj.Sx , m_Origin.Y + bObj.Sy ) ;
							pt2 = new PointF( m_Origin.X + bObj.Ex , m_Origin.Y + bObj.Ey ) ;
							m_Drawing.AddLine( layer , lt , pt1 , pt2 ) ;
						}
					}
				}
				// Sorting makes each dimension span two neighbouring axes: named vertical axes at
				// X 0, 6000 and 13500 give "6000" and "7500", while one or no named axis gives no
				// dimension.
				lstX.Sort() ;
				lstY.Sort() ;
				// These settings stay on the shared Drawing after this method returns.
				m_Drawing.DimensionOffset = m_DimensionPitch ;
				m_Drawing.DimensionExtLength = m_DimensionPitch ;
				for ( int i = 0 ; i < lstX.Count - 1 ; i ++ )
				{
					float x1 = lstX[i] ;
					float x2 = lstX[i+1] ;
					// X spacings are dimensioned along da.Sy, the edge of the area, not at the
					// extended axis ends.
					pt1 = new PointF( m_Origin.X + x1 , m_Origin.Y + da.Sy ) ;
					pt2 = new PointF( m_Origin.X + x2 , m_Origin.Y + da.Sy ) ;
					// Format "0.#" drops a zero fraction and keeps at most one decimal, so 6000
					// prints as "6000" and 4550.5 as "4550.5".
					string txt = ( x2 - x1 ).ToString( "0.#" ) ;
					DimensionSideEnum side = DimensionSideEnum.Left ;	// 数値の寸法線の反対側
					DimensionTextLocationEnum loc = DimensionTextLocationEnum.Horizontal ;	// 数値の位置
					m_Drawing.AddDimension( dimLayer , side , 1 , pt1 , pt2 , txt , m_TextStyle , m_DimensionTextHeight , loc ) ;
				}
				for ( int i = 0 ; i < lstY.Count - 1 ; i ++ )
				{
					float y1 = lstY[i] ;
					float y2 = lstY[i+1] ;
					// Y spacings are dimensioned along the da.Sx edge in the same way.
					pt1 = new PointF( m_Origin.X + da.Sx , m_Origin.Y + y1 ) ;
					pt2 = new PointF( m_Origin.X + da.Sx , m_Origin.Y + y2 ) ;
					string txt = ( y2 - y1 ).ToString( "0.#" ) ;
					DimensionSideEnum side = DimensionSideEnum.Right ;	// 数値の寸法線の反対側
					DimensionTextLocationEnum loc = DimensionTextLocationEnum.Horizontal ;	// 数値の位置
					m_Drawing.AddDimension( dimLayer , side , 1 , pt1 , pt2 , txt , m_TextStyle , m_DimensionTextHeight , loc ) ;
				}
			}
			catch ( Exception ex )
			{
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".DrawBaseLine)" ) ;
			}
		}
		/// <summary>
		/// 柱を描画する
		/// </summary>
		private void DrawColumn( bool drawBar , bool drawCode )
		{
			try
			{
				string layer = DxfLayerEnum.COLUMN.ToString() ;
				string lt = LineTypeEnum.Continuous.ToString() ;
				string sub = LineTypeEnum.Subset.ToString() ;
				string lowerFloor = string.Empty ;
				// When GetLowerFloor returns null, lowerFloor stays empty, and the second layer
				// test then matches only a layer named exactly "Column_".
				SYRALIO.Floor fl = m_Rcd.GetLowerFloor( m_Floor ) ;
				if ( fl != null ) lowerFloor = fl.Name ;

				int hatchColor = 8 ;	// グレー

				// Scans every panel point; those on either column layer whose section lookup
				// succeeds are drawn.
				for ( int i = 0 ; i < m_Dp.Points.Count ; i ++ )
				{
					if ( m_Dp.Points[i].Layer == "Column_" + m_Floor || m_Dp.Points[i].Layer == "Column_" + lowerFloor )
					{
						PointObject po = m_Dp.Points[i] ;
						SecColumn secColumn = m_Rcd.GetSecColumn( po ) ;
						if ( secColumn != null )
						{
							// The floor name recovered from the layer decides whether the column
							// is drawn plain (this floor) or with the hatch colour (floor below).
							string poFloor = po.Layer.Replace( "Column_" , "" ) ;

							float w = secColumn.Size.Width ;
							float h = secColumn.Size.Height ;

							bool extFlag = true ;	// 増打ち部：true=なし

							// 増打ち部
							float an = 0 , ae = 0 , ash = 0 , aw = 0 ;
							// The four extension keys are read together once "AddNorth" exists;
							// extFlag stays true only when all four are zero, and then no second
							// outline is drawn.
							if ( po.Info.ContainsKey( "AddNorth" ) )
							{
								an = System.Convert.ToSingle( po.Info["AddNorth"] ) ;
								ae = System.Convert.ToSingle( po.Info["AddEast"] ) ;
								ash = System.Convert.ToSingle( po.Info["AddSouth"] ) ;
								aw = System.Convert.ToSingle( po.Info["AddWest"] ) ;
								extFlag = ( an == 0 && ae == 0 && ash == 0 && aw == 0 ) ;
							}

							// "矩形" sections are drawn from GetSectionPoints with both diagonals;
							// every other shape is drawn as a circle.
							if ( secColumn.Shape == "矩形" )
							{
								// The returned points are shifted by the origin in place before
								// the polygon is added.
								PointF[] rect = secColumn.GetSectionPoints( po , true ) ;
								for ( int j = 0 ; j < rect.Length ; j ++ )
								{
									rect[j] = new PointF( m_Origin.X + rect[j].X , m_Origin.Y + rect[j].Y ) ;
								}
								if ( poFloor == m_Floor ) m_Drawing.AddPolygon( layer , lt , rect , RectangleDiagonalEnum.Both , string.Empty ) ;
								else	m_Drawing.AddPolygon( layer , lt , hatchColor , rect , RectangleDiagonalEnum.Both , string.Empty ) ;
								if ( ! extFlag )
								{
									rect = secColumn.GetSectionPoints( po , false ) ;
									for ( int j = 0 ; j < rect.Length ; j ++ )
									{
										rect[j] = new PointF( m_Origin.X + rect[j].X , m_Origin.Y + rect[j].Y ) ;
									}
									// The outline from GetSectionPoints(po, false) is drawn in the
									// Subset line type, and only for columns of this floor.
									if ( poFloor == m_Floor ) m_Drawing.AddPolygon( layer , sub , rect , RectangleDiagonalEnum.Both , string.Empty ) ;
								}
							}
							else
							{
								PointF pt = new PointF( m_Origin.X + po.X , m_Origin.Y + po.Y ) ;
								// The radius adds only the north extension to half the point's
								// width; the inner Subset circle uses plain half width, again only
								// on this floor.
								float r = po.Size.Width / 2 + an ;
								if ( poFloor == m_Floor ) m_Drawing.AddCircle( layer , lt , pt , r ) ;
								else m_Drawing.AddCircle( layer , lt , hatchColor , pt , r ) ;
								if ( ! extFlag )
								{
									r = po.Size.Width / 2 ;
									if ( poFloor == m_Floor ) m_Drawing.AddCircle( layer , sub , hatchColor , pt , r ) ;
								}
							}

							if ( drawBar )
							{
							}
							if ( drawCode )
							{
								// The section name goes at the upper-right corner of the point's
								// size box, offset from its centre by half width and half height.
								PointF pt = new PointF( m_Origin.X + po.X + po.Size.Width / 2 , m_Origin.Y + po.Y + po.Size.Height / 2 ) ;
								m_Drawing.AddText( layer , secColumn.Name , m_TextHeight , pt , m_TextStyle , 0 ) ;
							}
						}
					}
				}
			}
			catch ( Exception ex )
			{
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".DrawColumn)" ) ;
			}
		}
		/// <summary>
		/// 梁を描画する
		/// </summary>
		private void DrawBeam( bool drawBar , bool drawCode )
		{
			try
			{
				string layer = DxfLayerEnum.BEAM.ToString() ;
				string lt = LineTypeEnum.Continuous.ToString() ;
				string sub = LineTypeEnum.Subset.ToString() ;
				//伏図レイヤの指定
				string targetFloor = m_Floor ;
				// The foundation plan reads beams from the base floor's layer.
				if ( m_Floor == "F" ) targetFloor = m_Rcd.BaseFloor ;
				for ( int i = 0 ; i < m_Dp.Lines.Count ; i ++ )
				{
					if ( m_Dp.Lines[i].Layer == "Beam_" + targetFloor )
					{
						LineObject line = m_Dp.Lines[i] ;
						SecBeam secBeam = m_Rcd.GetSecBeam( line ) ;
						if ( secBeam != null )
						{
							// Any nonzero value among the four extension keys, read together once
							// "AddTop" exists, turns on the second outline.
							bool extFlag = true ;	// 増打ち部：true=なし
							float[] extA = new float[ 4 ] ;
							// 増打ち部
							if ( line.Info.ContainsKey( "AddTop" ) )
							{
								float at = System.Convert.ToSingle( line.Info["AddTop"] ) ;
								float ar = System.Convert.ToSingle( line.Info["AddRight"] ) ;
								float ab = System.Convert.ToSingle( line.Info["AddBottom"] ) ;
								float al = System.Convert.ToSingle( line.Info["AddLeft"] ) ;
								extFlag = ( at == 0 && ar == 0 && ab == 0 && al == 0 ) ;
							}

							// GetTopPoints(line, true) gives the continuous outline;
							// GetTopPoints(line, false) gives the second outline, drawn in Subset
							// only when extensions exist.
							PointF[] top = secBeam.GetTopPoints( line , true ) ;
							for ( int j = 0 ; j < top.Length ; j ++ )
							{
								top[j] = new PointF( m_Origin.X + top[j].X , m_Origin.Y + top[j].Y ) ;
							}
							m_Drawing.AddPolygon( layer , lt , top , RectangleDiagonalEnum.Both , string.Empty ) ;
							if ( ! extFlag )
							{
								top = secBeam.GetTopPoints( line , false ) ;
								for ( int j = 0 ; j < top.Length ; j ++ )
								{
									top[j] = new PointF( m_Origin.X + top[j].X , m_Origin.Y + top[j].Y ) ;
								}
								m_Drawing.AddPolygon( layer , sub , top , RectangleDiagonalEnum.Both , string.Empty ) ;
							}
							// 配筋表示
							if ( drawBar )
							{
								string barLayer = DxfLayerEnum.BEAM_BAR.ToString() ;
								string barLt = LineTypeEnum.Bar.ToString() ;

								float angle = 0 ;
								// Bars are turned about line.Bottom: -90 degrees for horizontal
								// beams, the line's angle from Bottom minus 90 for inclined ones,
								// and not at all otherwise.
								if ( line.IsHorizontal ) angle = -90 ;
								else if ( line.IsInclined )
								{
									angle = line.GetAngle( line.Bottom ) ;	// ある占を中心に回転する角度度
									angle -= 90 ;
								}

								List<LineObject> lstBar = secBeam.GetPlaneBars( line , true , 1 ) ;	// 第２引数：配筋方向判定フラグ、第３引数：0-なし、1-下側、2-上側
								for ( int j = 0 ; j < lstBar.Count ; j ++ )
								{
									LineObject barLine = lstBar[j] ;
									// Each bar is moved into panel coordinates by adding
									// line.Bottom, rotated, and only then shifted by the origin,
									// so the rotation centre stays in panel coordinates; the
									// returned LineObjects are modified in place.
									PointF p1 = new PointF( line.Bottom.X + barLine.Sx , line.Bottom.Y + barLine.Sy ) ;
									PointF p2 = new PointF( line.Bottom.X + barLine.Ex , line.Bottom.Y + barLine.Ey ) ;
									barLine.Start = p1 ;
									barLine.End = p2 ;
									if ( angle != 0 ) barLine.Rotate( line.Bottom , angle ) ;

									barLine.Start = new PointF( m_Origin.X + barLine.Sx , m_Origin.Y + barLine.Sy ) ;
									barLine.End = new PointF( m_Origin.X + barLine.Ex , m_Origin.Y + barLine.Ey ) ;
									m_Drawing.AddLine( barLayer , barLt , barLine.Start , barLine.End ) ;
								}
							}
							// リスト配筋記号
							if ( drawCode )
							{
								// Label width estimate of half the text height per Shift_JIS byte:
								// a name "G1" at height 2.5 and scale 100 gives 0.5 × 2.5 × 100 ×
								// 2 = 250.
								float lengthX = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( secBeam.Name ) ;
								// The label is placed as if the beam ran horizontally from
								// line.Left, centred on its midpoint and set half the thickness
								// plus one text height below, then rotated about Left by the
								// beam's angle, which is also used as the text angle.
								PointF pt = line.Left ;
								PointF pt2 = new PointF( pt.X + line.GetLength() , pt.Y ) ;
								LineObject wk = new LineObject( pt , pt2 ) ;
								PointF pt3 = new PointF( wk.MidPoint.X - lengthX / 2,
									wk.MidPoint.Y - line.Thickness / 2 - m_TextHeight * m_Scale ) ;
								float angle = line.GetAngle( pt ) ;
								if ( angle != 0 ) pt3 = DrawingPanel.GetRotatedPoint( pt3 , pt , angle ) ;
								pt3 = new PointF( m_Origin.X + pt3.X , m_Origin.Y + pt3.Y ) ;
								m_Drawing.AddText( layer , secBeam.Name , m_TextHeight , pt3 , m_TextStyle , angle ) ;
							}
						}
					}
				}
			}
			catch ( Exception ex )
			{
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".DrawBeam)" ) ;
			}
		}
		/// <summary>
		/// 壁を描画する
		/// </summary>
		private void DrawWall( bool drawBar , bool drawCode )
		{
			try
			{
				string layer = DxfLayerEnum.WALL.ToString() ;
				string lt = LineTypeEnum.Continuous.ToString() ;
				string sub = LineTypeEnum.Subset.ToString() ;
				for ( int i = 0 ; i < m_Dp.Lines.Count ; i ++ )
				{
					// Draw never calls this on the foundation plan, so walls come only from
					// "Wall_" plus a non-"F" floor.
					if ( m_Dp.Lines[i].Layer == "Wall_" + m_Floor )
					{
						LineObject line = m_Dp.Lines[i] ;
						SecWall secWall = m_Rcd.GetSecWall( line ) ;
						if ( secWall != null )
						{
							bool extFlag = true ;	// 増打ち部：true=なし
							// 増打ち部
							if ( line.Info.ContainsKey( "AddLeft" ) )
							{
								// Walls read only left and right extensions; when both are zero,
								// no second outline is drawn.
								float al = System.Convert.ToSingle( line.Info["AddLeft"] ) ;
								float ar = System.Convert.ToSingle( line.Info["AddRight"] ) ;
								extFlag = ( al == 0 && ar == 0 ) ;
							}

							PointF[] top = secWall.GetTopPoints( line , true ) ;
							for ( int j = 0 ; j < top.Length ; j ++ )
							{
								top[j] = new PointF( m_Origin.X + top[j].X , m_Origin.Y + top[j].Y ) ;
							}
							m_Drawing.AddPolygon( layer , lt , top , RectangleDiagonalEnum.Both , string.Empty ) ;
							if ( ! extFlag )
							{
								top = secWall.GetTopPoints( line , false ) ;
								for ( int j = 0 ; j < top.Length ; j ++ )
								{
									top[j] = new PointF( m_Origin.X + top[j].X , m_Origin.Y + top[j].Y ) ;
								}
								m_Drawing.AddPolygon( layer , sub , top , RectangleDiagonalEnum.Both , string.Empty ) ;
							}
							// 開口部
							List<PointF[]> openList = secWall.GetTopOpenPoints( line , true ) ;
							// Each opening from GetTopOpenPoints is shifted in place and drawn as
							// a polyline, with the continuous type also passed as the last
							// argument.
							for ( int j = 0 ; j < openList.Count ; j ++ )
							{
								PointF[] open = openList[j] ;
								for ( int k = 0 ; k < open.Length ; k ++ )
								{
									open[k] = new PointF( m_Origin.X + open[k].X , m_Origin.Y + open[k].Y ) ;
								}
								m_Drawing.AddPolygon( layer , lt , open , RectangleDiagonalEnum.Polyline , lt ) ;
							}

							// 配筋図
							if ( drawBar )
							{
							}
							// リスト配筋記号
							if ( drawCode )
							{
								float lengthX = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( secWall.Name ) ;
								PointF pt = line.Left ;
								PointF pt2 = new PointF( pt.X + line.GetLength() , pt.Y ) ;
								LineObject wk = new LineObject( pt , pt2 ) ;
								// Unlike the beam label, the wall label sits half the thickness
								// above the centre line before rotation.
								PointF pt3 = new PointF( wk.MidPoint.X - lengthX / 2,
									wk.MidPoint.Y + line.Thickness / 2 ) ;
								float angle = line.GetAngle( pt ) ;
								if ( angle != 0 ) pt3 = DrawingPanel.GetRotatedPoint( pt3 , pt , angle ) ;
								pt3 = new PointF( m_Origin.X + pt3.X , m_Origin.Y + pt3.Y ) ;
								m_Drawing.AddText( layer , secWall.Name , m_TextHeight , pt3 , m_TextStyle , angle ) ;
							}
						}
					}
				}
			}
			catch ( Exception ex )
			{
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".DrawWall)" ) ;
			}
		}
		/// <summary>
		/// スラブを描画する
		/// </summary>
		private void DrawSlab( bool drawBar , bool drawCode )
		{
			try
			{
				string layer = DxfLayerEnum.SLAB.ToString() ;
				string lt = LineTypeEnum.Continuous.ToString() ;
				//伏図レイヤの指定
				string targetFloor = m_Floor ;
				if ( m_Floor == "F" ) targetFloor = m_Rcd.BaseFloor ;
				for ( int i = 0 ; i < m_Dp.Polygons.Count ; i ++ )
				{
					if ( m_Dp.Polygons[i].Layer == "Slab_" + targetFloor )
					{
						PolygonObject po = m_Dp.Polygons[i] ;
						SecSlab secSlab = m_Rcd.GetSecSlab( po ) ;
						// On the foundation plan only slabs marked IsFoundation are drawn; on
						// other floors every slab with a section is drawn.
						if ( secSlab != null && ( m_Floor != "F" || secSlab.IsFoundation ) )
						{
							// Points are cloned, so shifting them by the origin leaves the panel's
							// polygon unchanged.
							PointF[] rect = (PointF[])po.Points.Clone() ;
							for ( int j = 0 ; j < rect.Length ; j ++ )
							{
								rect[j] = new PointF( m_Origin.X + rect[j].X , m_Origin.Y + rect[j].Y ) ;
							}
							// Drawn as a polyline outline, with the Chain line type passed as the
							// extra line-type argument.
							m_Drawing.AddPolygon( layer , lt , rect , RectangleDiagonalEnum.Polyline , LineTypeEnum.Chain.ToString() ) ;

							// 配筋図
							if ( drawBar )
							{
								string barLayer = DxfLayerEnum.SLAB_BAR.ToString() ;
								string barLt = LineTypeEnum.Bar.ToString() ;
								// Bar lines come from the section already in panel coordinates, so
								// only the origin is added.
								List<LineObject> lstBar = secSlab.GetHorizontalBar( m_Rcd , m_Dp , po , true ) ;
								for ( int j = 0 ; j < lstBar.Count ; j ++ )
								{
									PointF pt1 = new PointF( m_Origin.X + lstBar[j].Sx , m_Origin.Y + lstBar[j].Sy ) ;
									PointF pt2 = new PointF( m_Origin.X + lstBar[j].Ex , m_Origin.Y + lstBar[j].Ey ) ;
									m_Drawing.AddLine( barLayer , barLt , pt1 , pt2 ) ;
								}
								List<LineObject> lstBar2 = secSlab.GetVerticalBar( m_Rcd , m_Dp , po , true ) ;
								for ( int j = 0 ; j < lstBar2.Count ; j ++ )
								{
									PointF pt1 = new PointF( m_Origin.X + lstBar2[j].Sx , m_Origin.Y + lstBar2[j].Sy ) ;
									PointF pt2 = new PointF( m_Origin.X + lstBar2[j].Ex , m_Origin.Y + lstBar2[j].Ey ) ;
									m_Drawing.AddLine( barLayer , barLt , pt1 , pt2 ) ;
								}
							}

							// リスト配筋記号
							if ( drawCode )
							{
								string code = secSlab.Name ;
								float level = 0 ;
								if ( po.Info.ContainsKey( "Level" ) )
								{
									// Level is stored as '|'-separated text and only the second
									// part is parsed; any part count other than two leaves level
									// at 0.
									string[] lvAry = po.Info["Level"].ToString().Split( new char[] {'|'} ) ;
									if ( lvAry.Length == 2 ) level = System.Convert.ToSingle( lvAry[1] ) ;
								}
								// Positive levels get an explicit plus sign: slab "S1" at level 50
								// is labelled "S1[+50]", at -30 "S1[-30]", and with no level
								// "S1[0]".
								if ( level > 0 ) code += "[+" + level.ToString() + "]" ;
								else code += "[" + level.ToString() + "]" ;
								float textWidth = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( code ) ;
								// The label is centred on the polygon's Cx, Cy by subtracting half
								// the estimated width and half the text height.
								PointF cp = new PointF( m_Origin.X + po.Cx - textWidth / 2 , m_Origin.Y + po.Cy - m_TextHeight * m_Scale / 2 ) ;
								m_Drawing.AddText( layer , code , m_TextHeight , cp , m_TextStyle , 0 ) ;
							}
						}
					}
				}
			}
			catch ( Exception ex )
			{
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".DrawSlab)" ) ;
			}
		}
		/// <summary>
		/// 基礎を描画する
		/// </summary>
		private void DrawFooting( bool drawBar , bool drawCode )
		{
			try
			{
				string layer = DxfLayerEnum.FOOTING.ToString() ;
				string lt = LineTypeEnum.Continuous.ToString() ;
				for ( int i = 0 ; i < m_Dp.Polygons.Count ; i ++ )
				{
					// Footings are read from the single "Footing" layer, whatever the floor.
					if ( m_Dp.Polygons[i].Layer == "Footing" )
					{
						PolygonObject po = m_Dp.Polygons[i] ;
						SecFooting secFooting = m_Rcd.GetSecFooting( po ) ;
						if ( secFooting != null )
						{
							PointF[] rect = (PointF[])po.Points.Clone() ;
							for ( int j = 0 ; j < rect.Length ; j ++ )
							{
								rect[j] = new PointF( m_Origin.X + rect[j].X , m_Origin.Y + rect[j].Y ) ;
							}
							m_Drawing.AddPolygon( layer , lt , rect , RectangleDiagonalEnum.Both , string.Empty ) ;

							// 配筋図
							if ( drawBar )
							{
								string barLayer = DxfLayerEnum.FOOTING_BAR.ToString() ;
								string barLt = LineTypeEnum.Bar.ToString() ;
								// Bars come back relative to a reference point of the footing and
								// are moved onto it one by one.
								List<LineObject> lstBar = secFooting.GetGetPlaneBars( po , false ) ;
								for ( int j = 0 ; j < lstBar.Count ; j ++ )
								{
									LineObject lineBar = lstBar[j] ;
									// Sections whose Shape contains "三角形" use the polygon's Gx, Gy
									// as the reference point instead of Cx, Cy.
									float cx = po.Cx ;
									float cy = po.Cy ;
									// 三角形基礎
									if ( secFooting.Shape.IndexOf( "三角形" ) != -1 )
									{
										cx = po.Gx ;
										cy = po.Gy ;
									}
									// Each bar end is the reference point plus the bar's relative
									// coordinates plus the origin.
									PointF pt1 = new PointF( m_Origin.X + cx + lineBar.Sx , m_Origin.Y + cy + lineBar.Sy ) ;
									PointF pt2 = new PointF( m_Origin.X + cx + lineBar.Ex , m_Origin.Y + cy + lineBar.Ey ) ;
									m_Drawing.AddLine( barLayer , barLt , pt1 , pt2 ) ;
								}
							}
							// リスト配筋記号
							if ( drawCode )
							{
								// The label is centred on Cx, Cy with the same width estimate used
								// for slab labels.
								float textWidth = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( secFooting.Name ) ;
								PointF cp = new PointF( m_Origin.X + po.Cx - textWidth / 2 , m_Origin.Y + po.Cy - m_TextHeight * m_Scale / 2 ) ;
								m_Drawing.AddText( layer , secFooting.Name , m_TextHeight , cp , m_TextStyle , 0 ) ;
							}
						}
					}
				}
			}
			catch ( Exception ex )
			{
				throw new ApplicationException( ex.Message + "(" + m_ClassName + ".DrawFooting)" ) ;
			}
		}

	}
}
