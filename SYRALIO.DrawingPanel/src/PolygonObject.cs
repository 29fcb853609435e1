/*
 * Represents a closed polygon for a drawing panel: a vertex array with pen, fill, cross-line,
 * layer and lock settings. Its setters raise BeforeDataChange and DataChanged around each edit,
 * and several of them turn a highlight off first. SetSide turns the vertices into an edge array
 * that starts at the lowest, leftmost vertex and runs the way IsClockwise calls counterclockwise;
 * point tests, corner classification, side location, clipping and offsetting all read that array.
 * Side, Bottom, Top, Left and Right rebuild it before reading, while other members use it as it
 * stood at the last SetSide call, so after Points, Rotate or Invert change the vertices, one of
 * those must run first. GetLocation labels sides and vertices as bottom, top, left, right or
 * external and internal corners; GetOuterPolygon moves corners by those labels, and
 * GetInterSection chains edges clipped by IncludedLine into one outline.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// 端点に重複する点がなく各点を順番に結んで囲まれた図形
	/// </summary>
	public class PolygonObject
	{
      /// <summary>
      /// Public field returned by ClassName; because it is a writable field, ClassName reports
      /// whatever string a caller has stored here.
      /// </summary>
      public string m_ClassName = "PolygonObject";
		/// <summary>
		/// Id starts at -1, and no constructor, Clone or CopyData sets it, so a new or cloned
		/// polygon reports -1 until a caller assigns one.
		/// </summary>
		private int m_Id = -1;
      /// <summary>
      /// Vertices in caller order. The constructors and the Points setter keep the caller's array
      /// itself, not a copy, so later edits to that array move this polygon, and Rotate and Invert
      /// overwrite its entries in place.
      /// </summary>
      private PointF[] m_Points;
      private string m_Name = string.Empty;
      private Color m_Color = Color.Black;
      private float m_Width = 1f;
      private DashStyle m_Style = DashStyle.Solid;
      private string m_Layer = string.Empty;
      private string m_Tag = string.Empty;
      private bool m_Locked = false;
      private bool m_HighLight = false;
      /// <summary>
      /// No member writes m_HighLightColor or m_HighLightWidth, so the highlight pen is yellow and
      /// 4 wide; HighLight swaps it in over m_Color and m_Width.
      /// </summary>
      private Color m_HighLightColor = Color.Yellow;
      /// <summary>
      /// Saved pen that turning highlight off writes back; HighLight fills it when switching on,
      /// and the Color and Width setters write it together with the visible pen.
      /// </summary>
      private Color m_OriginalColor = Color.Black;
      private float m_HighLightWidth = 4f;
      private float m_OriginalWidth = 1f;
      private bool m_IsFill = false;
      private Color m_FillColor = Color.Black;
      private bool m_ShowCrossLine = false;
      private Color m_CrossColor = Color.Black;
      private float m_CrossWidth = 1f;
      private DashStyle m_CrossStyle = DashStyle.DashDotDot;
      private bool m_Visible = true;
      private bool m_Enabled = true;
      /// <summary>
      /// Created here so every constructor, the parameterless one included, has a table to
      /// subscribe to; its DataChanged is forwarded through m_Info_DataChanged as this polygon's
      /// DataChanged.
      /// </summary>
      private HashtableEx m_Info = new HashtableEx();
      /// <summary>
      /// One LineObject per vertex, rebuilt by SetSide; it stays null after the parameterless
      /// constructor until SetSide runs, and members that loop over m_Side without calling SetSide
      /// need it built first.
      /// </summary>
      private LineObject[] m_Side = null;

      #region "変更・変更前イベント"

      //データを変更したことを知らせるイベント
      public event EventHandler BeforeDataChange;
      /// <summary>
      /// Setters raise BeforeDataChange before assigning and DataChanged after, with no check that
      /// the value actually differs; Id, Visible, Enabled, HighLight, the Info setter, Rotate,
      /// Invert and CopyData raise neither.
      /// </summary>
      public event EventHandler DataChanged;

      #endregion

      #region イベント処理

		/// <summary>
		/// Leaves m_Points and m_Side null, so Points must be assigned and SetSide called before
		/// any geometry member that loops over them; only the Info subscription is set up here.
		/// </summary>
		public PolygonObject()
		{
         m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}

		/// <summary>
		///  コンストラクタ
		/// </summary>
      /// <param name="points">各頂点のPointFの配列</param>
      /// <param name="name">名前</param>
      /// <param name="color">Color</param>
      /// <param name="width">線幅</param>
      /// <param name="style">線種</param>
      /// <param name="isFill">塗りつぶし</param>
      /// <param name="fillColor">Color</param>
      /// <param name="layer">レイヤ</param>
      /// <param name="visible">表示/非表示</param>
      /// <param name="enabled">使用可/不可</param>
      public PolygonObject(PointF[] points, string name, Color color, float width, DashStyle style, bool isFill, Color fillColor, string layer, bool visible, bool enabled)
		{
         // Fields are stored before SetSide because SetSide reads m_Points, and a null points
         // array makes SetSide throw. m_OriginalColor and m_OriginalWidth keep their field
         // defaults rather than taking the given pen.
         m_Points = points;
         m_Name = name;
         m_Color = color;
         m_Width = width;
         m_Style = style;
         m_IsFill = isFill;
         m_FillColor = fillColor;
         m_Layer = layer;
         m_Visible = visible;
         m_Enabled = enabled;
         SetSide();
         // Each overload subscribes to the table once, so one change inside Info raises one
         // DataChanged here.
         m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
      }

      /// <summary>
      /// Same as the full overload without fill settings, so IsFill stays false and FillColor black
      /// from the field defaults.
      /// </summary>
      public PolygonObject(PointF[] points, string name, Color color, float width, DashStyle style, string layer, bool visible, bool enabled)
		{
         m_Points = points;
         m_Name = name;
         m_Color = color;
         m_Width = width;
         m_Style = style;
         m_Layer = layer;
         m_Visible = visible;
         m_Enabled = enabled;
         SetSide();
         m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
      }

      /// <summary>
      /// Fill settings are given, but Visible and Enabled keep their true defaults.
      /// </summary>
      public PolygonObject(PointF[] points, string name, Color color, float width, DashStyle style, bool isFill, Color fillColor, string layer)
      {
         m_Points = points;
         m_Name = name;
         m_Color = color;
         m_Width = width;
         m_Style = style;
         m_IsFill = isFill;
         m_FillColor = fillColor;
         m_Layer = layer;
         SetSide();
         m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
      }

      /// <summary>
      /// Pen and layer only; fill is off, and the polygon is visible and enabled by default.
      /// </summary>
      public PolygonObject(PointF[] points, string name, Color color, float width, DashStyle style, string layer)
      {
         m_Points = points;
         m_Name = name;
         m_Color = color;
         m_Width = width;
         m_Style = style;
         m_Layer = layer;
         SetSide();
         m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
      }

      /// <summary>
      /// Layer stays the empty string, and every setting not passed keeps its field default.
      /// </summary>
      public PolygonObject(PointF[] points, string name, Color color, float width, DashStyle style)
      {
         m_Points = points;
         m_Name = name;
         m_Color = color;
         m_Width = width;
         m_Style = style;
         SetSide();
         m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
      }

      /// <summary>
      /// Only points and name are set, so the pen is black, 1 wide and solid.
      /// </summary>
      public PolygonObject(PointF[] points, string name)
      {
         m_Points = points;
         m_Name = name;
         SetSide();
         m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
      }

      /// <summary>
      /// Only the vertices are given; GetRotated, GetOuterPolygon and GetInterSection build their
      /// results with this overload, so those results carry default styling.
      /// </summary>
      public PolygonObject(PointF[] points)
      {
         m_Points = points;
         SetSide();
         m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
      }

      #endregion

      #region プロパティ

      public string ClassName
      {
         get { return m_ClassName; }
      }

      public int Id
		{
			get { return m_Id; }
			set { m_Id = value; }
      }

      public PointF[] Points
      {
         get { return m_Points; }
         set 
         {
            // Raised before the new array is stored, so a handler still reads the old vertices
            // through Points.
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            // The edge array is not rebuilt here. Side, Bottom, Top, Left and Right rebuild it,
            // but IsInside, GetLocation and the other members that read m_Side directly see the
            // old edges until SetSide runs.
            m_Points = value;
            // Highlight is cleared after assignment and before DataChanged, so handlers see the
            // restored pen rather than the yellow one.
            if(m_HighLight) HighLight = false;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public string Name
      {
         get { return m_Name; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            m_Name = value;
            if(m_HighLight) HighLight = false;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public Color Color
      {
         get { return m_Color; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            // Writing both the shown and the saved color makes a color set while highlighted show
            // at once and survive un-highlighting: with highlight on, setting red and then turning
            // highlight off leaves red. Unlike Name or Points, this setter leaves highlight on.
            m_Color = value;
            m_OriginalColor = value;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public float Width
      {
         get { return m_Width; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            // Same pairing as Color: a width set while highlighted replaces the 4-wide pen now and
            // is what un-highlighting restores.
            m_Width = value;
            m_OriginalWidth = value;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public DashStyle Style
      {
         get { return m_Style; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            // Style is not part of the highlight pen, so changing it leaves highlight as it is.
            m_Style = value;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public string Layer
      {
         get { return m_Layer; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            m_Layer = value;
            // Layer, Tag, Locked, IsFill and ShowCrossLine follow the Name pattern and turn
            // highlight off before DataChanged.
            if(m_HighLight) HighLight = false;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public string Tag
      {
         get { return m_Tag; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            m_Tag = value;
            if(m_HighLight) HighLight = false;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public bool Locked
      {
         get { return m_Locked; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            m_Locked = value;
            if(m_HighLight) HighLight = false;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public bool IsFill
      {
         get { return m_IsFill; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            m_IsFill = value;
            if(m_HighLight) HighLight = false;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public Color FillColor
      {
         get { return m_FillColor; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            // FillColor and the cross-line pen settings below do not touch highlight, matching
            // Style.
            m_FillColor = value;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public bool ShowCrossLine
      {
         get { return m_ShowCrossLine; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            m_ShowCrossLine = value;
            if(m_HighLight) HighLight = false;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public Color CrossColor
      {
         get { return m_CrossColor; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            m_CrossColor = value;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public float CrossWidth
      {
         get { return m_CrossWidth; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            m_CrossWidth = value;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      public DashStyle CrossStyle
      {
         get { return m_CrossStyle; }
         set 
         {
            if(BeforeDataChange != null)
               BeforeDataChange(this,EventArgs.Empty);
            m_CrossStyle = value;
            if(DataChanged != null)
               DataChanged(this,EventArgs.Empty);
         }
      }

      /// <summary>
      /// Replacing Info moves the change subscription to the new table.
      /// </summary>
      public HashtableEx Info
      {
         get { return m_Info; }
         set
         {
            // Removal with a fresh delegate works because delegate equality compares target and
            // method, so the handler added by the constructor is detached from the old table; a
            // null table is accepted and left unsubscribed.
            if(m_Info != null) m_Info.DataChanged -= new EventHandler(m_Info_DataChanged);
            m_Info = value;
            if(m_Info != null) m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
         }
      }

      /// <summary>
      /// Turning on keeps the current color and width so they can be restored later. They are saved
      /// only when highlight was off, so switching on twice does not save the yellow, 4-wide pen
      /// as the original. Turning off always restores the saved pair, even if
      /// highlight was never on. In that case it writes back the initial black, 1 or the last saved
      /// values.
      /// </summary>
      public bool HighLight 
      {
         get { return m_HighLight; }
         set 
         {
            bool wasHighLight = m_HighLight;
            m_HighLight = value;
            if(m_HighLight)
            {
               if(!wasHighLight)
               {
                  m_OriginalColor = m_Color;
                  m_OriginalWidth = m_Width;
               }
               m_Color = m_HighLightColor;
               m_Width = m_HighLightWidth;
            }
            else
            {
               m_Color = m_OriginalColor;
               m_Width = m_OriginalWidth;
            }
         }
      }

      /// <summary>
      /// Visible and Enabled, like Id, store the value with no events and no change to highlight.
      /// </summary>
      public bool Visible
      {
         get { return m_Visible; }
         set { m_Visible = value; }
      }

      public bool Enabled
      {
         get { return m_Enabled; }
         set { m_Enabled = value; }
      }

      /// <summary>
      /// Leftmost vertex among those at the lowest Y, the first one on exact ties. For
      /// (0,1),(1,0),(3,0),(4,2), Ymin is 0, the candidates are (1,0) and (3,0), and the result is
      /// (1,0). With no vertices it returns PointF.Empty.
      /// </summary>
      public PointF LeftBottom
      {
         get 
         {
            PointF leftBottom = PointF.Empty;
            float x = float.MaxValue;
            for(int i=0; i<m_Points.Length; i++)
            {
               // Ymin is a property that rescans the vertices, so it is evaluated again on every
               // pass; the match is exact float equality.
               if(m_Points[i].Y == Ymin)
               {
                  if(m_Points[i].X < x)
                  {
                     x = m_Points[i].X;
                     leftBottom = m_Points[i];
                  }
               }
            }
            return leftBottom;
         }
      }

      /// <summary>
      /// Leftmost vertex at the highest Y; for the same four points only (4,2) has Y 2, so that is
      /// the result.
      /// </summary>
      public PointF LeftTop
      {
         get 
         {
            PointF leftTop = PointF.Empty;
            float x = float.MaxValue;
            for(int i=0; i<m_Points.Length; i++)
            {
               if(m_Points[i].Y == Ymax)
               {
                  if(m_Points[i].X < x)
                  {
                     x = m_Points[i].X;
                     leftTop = m_Points[i];
                  }
               }
            }
            return leftTop;
         }
      }

      /// <summary>
      /// Rightmost vertex at the lowest Y, (3,0) in the example above; the search starts from
      /// float.MinValue, so any X beats it.
      /// </summary>
      public PointF RightBottom
      {
         get 
         {
            PointF rightBottom = PointF.Empty;
            float x = float.MinValue;
            for(int i=0; i<m_Points.Length; i++)
            {
               if(m_Points[i].Y == Ymin)
               {
                  if(m_Points[i].X > x)
                  {
                     x = m_Points[i].X;
                     rightBottom = m_Points[i];
                  }
               }
            }
            return rightBottom;
         }
      }

      /// <summary>
      /// Rightmost vertex at the highest Y, (4,2) in the example.
      /// </summary>
      public PointF RightTop
      {
         get 
         {
            PointF rightTop = PointF.Empty;
            float x = float.MinValue;
            for(int i=0; i<m_Points.Length; i++)
            {
               if(m_Points[i].Y == Ymax)
               {
                  if(m_Points[i].X > x)
                  {
                     x = m_Points[i].X;
                     rightTop = m_Points[i];
                  }
               }
            }
            return rightTop;
         }
      }

      /// <summary>
      /// Lowest vertex at the leftmost X, which differs from LeftBottom: for
      /// (0,1),(1,0),(3,0),(4,2), Xmin is 0, so BottomLeft is (0,1) while LeftBottom is (1,0).
      /// </summary>
      public PointF BottomLeft
      {
         get 
         {
            PointF bottomLeft = PointF.Empty;
            float y = float.MaxValue;
            for(int i=0; i<m_Points.Length; i++)
            {
               if(m_Points[i].X == Xmin)
               {
                  if(m_Points[i].Y < y)
                  {
                     y = m_Points[i].Y;
                     bottomLeft = m_Points[i];
                  }
               }
            }
            return bottomLeft;
         }
      }

      /// <summary>
      /// Highest vertex at the leftmost X; with a single vertex at Xmin it equals BottomLeft.
      /// </summary>
      public PointF TopLeft
      {
         get 
         {
            PointF topLeft = PointF.Empty;
            float y = float.MinValue;
            for(int i=0; i<m_Points.Length; i++)
            {
               if(m_Points[i].X == Xmin)
               {
                  if(m_Points[i].Y > y)
                  {
                     y =  m_Points[i].Y;
                     topLeft = m_Points[i];
                  }
               }
            }
            return topLeft;
         }
      }

      /// <summary>
      /// Lowest vertex at the rightmost X; in the example that is (4,2), since it alone has X 4.
      /// </summary>
      public PointF BottomRight
      {
         get 
         {
            PointF bottomRight = PointF.Empty;
            float y = float.MaxValue;
            for(int i=0; i<m_Points.Length; i++)
            {
               if(m_Points[i].X == Xmax)
               {
                  if(m_Points[i].Y < y)
                  {
                     y = m_Points[i].Y;
                     bottomRight = m_Points[i];
                  }
               }
            }
            return bottomRight;
         }
      }

      /// <summary>
      /// Highest vertex at the rightmost X, found with the same exact match on Xmax.
      /// </summary>
      public PointF TopRight
      {
         get 
         {
            PointF topRight = PointF.Empty;
            float y = float.MinValue;
            for(int i=0; i<m_Points.Length; i++)
            {
               if(m_Points[i].X == Xmax)
               {
                  if(m_Points[i].Y > y)
                  {
                     y =  m_Points[i].Y;
                     topRight = m_Points[i];
                  }
               }
            }
            return topRight;
         }
      }

      /// <summary>
      /// Formats X,Y with no brackets, using the current culture's number format; CenterString and
      /// GravityCenterString add parentheses instead.
      /// </summary>
      public string LeftBottomString
      {
         get
         {
            PointF point = LeftBottom;
            return point.X.ToString() + "," + point.Y.ToString();
         }
      }

      public string LeftTopString
      {
         get
         {
            PointF point = LeftTop;
            return point.X.ToString() + "," + point.Y.ToString();
         }
      }

      public string RightBottomString
      {
         get
         {
            PointF point = RightBottom;
            return point.X.ToString() + "," + point.Y.ToString();
         }
      }

      public string RightTopString
      {
         get
         {
            PointF point = RightTop;
            return point.X.ToString() + "," + point.Y.ToString();
         }
      }

      /// <summary>
      /// Picks the lowest horizontal side, rebuilding the edges first. If no horizontal side lies
      /// below the top, it falls back to the non-vertical side whose midpoint is lowest, and it
      /// returns null when neither search finds a side.
      /// </summary>
      public LineObject Bottom
      {
         get 
         {
            LineObject resultLine = null;
            SetSide();
            // Capping at Ymax keeps a horizontal top edge out: for a 4 by 2 rectangle at the
            // origin the horizontal sides sit at Y 0 and 2, 2 is not below Ymax, and the result is
            // the side at Y 0.
            float maxY = Ymax;
            float minY = float.MaxValue;
            for(int i=0; i<m_Side.Length; i++)
            {
               if(m_Side[i].IsHorizontal)
               {
                  if(m_Side[i].Sy < maxY && m_Side[i].Sy < minY)
                  {
                     minY = m_Side[i].Sy;
                     resultLine = m_Side[i];
                  }
               }
            }
            if(resultLine != null) return resultLine;
            //x,y方向の最小の矩形が菱形になる場合があるので横線のない場合は斜線上の点で調査
            minY = float.MaxValue;
            for(int i=0; i<m_Side.Length; i++)
            {
               if(!m_Side[i].IsVertical)
               {
                  // For the diamond (0,1),(1,0),(2,1),(1,2) there is no horizontal side. The two
                  // lower sides both have midpoint Y 0.5, and the strict comparison keeps the
                  // first in edge order, (1,0)-(2,1), since the edges start at (1,0).
                  if(m_Side[i].MidPoint.Y < maxY && m_Side[i].MidPoint.Y < minY)
                  {
                     minY = m_Side[i].MidPoint.Y;
                     resultLine = m_Side[i];
                  }
               }
            }
            return resultLine;
         }
      }

      /// <summary>
      /// Mirror of Bottom: the highest horizontal side above Ymin, else the non-vertical side with
      /// the highest midpoint, else null.
      /// </summary>
      public LineObject Top
      {
         get 
         {
            LineObject resultLine = null;
            SetSide();
            float maxY = float.MinValue;
            // Starting minY at Ymin excludes a horizontal bottom edge, as Ymax does in Bottom.
            float minY = Ymin;
            for(int i=0; i<m_Side.Length; i++)
            {
               if(m_Side[i].IsHorizontal)
               {
                  if(m_Side[i].Sy > minY && m_Side[i].Sy > maxY)
                  {
                     maxY = m_Side[i].Sy;
                     resultLine = m_Side[i];
                  }
               }
            }
            if(resultLine != null) return resultLine;
            //x,y方向の最小の矩形が菱形になる場合があるので横線のない場合は斜線上の点で調査
            maxY = float.MinValue;
            for(int i=0; i<m_Side.Length; i++)
            {
               if(!m_Side[i].IsVertical)
               {
                  if(m_Side[i].MidPoint.Y > minY && m_Side[i].MidPoint.Y > maxY)
                  {
                     maxY = m_Side[i].MidPoint.Y;
                     resultLine = m_Side[i];
                  }
               }
            }
            return resultLine;
         }
      }

      /// <summary>
      /// Leftmost vertical side whose X is left of Xmax. Without one, it takes the non-horizontal
      /// side whose midpoint has the smallest X, and returns null if neither exists.
      /// </summary>
      public LineObject Left
      {
         get 
         {
            LineObject resultLine = null;
            SetSide();
            float maxX = Xmax;
            float minX = float.MaxValue;
            for(int i=0; i<m_Side.Length; i++)
            {
               if(m_Side[i].IsVertical)
               {
                  if(m_Side[i].Sx < maxX && m_Side[i].Sx < minX)
                  {
                     minX = m_Side[i].Sx;
                     resultLine = m_Side[i];
                  }
               }
            }
            if(resultLine != null) return resultLine;
            //x,y方向の最小の矩形が菱形になる場合があるので縦線のない場合は斜線上の点で調査
            minX = float.MaxValue;
            for(int i=0; i<m_Side.Length; i++)
            {
               // For the diamond above, both left sides have midpoint X 0.5, and the first in edge
               // order, (1,2)-(0,1), wins.
               if(!m_Side[i].IsHorizontal)
               {
                  if(m_Side[i].MidPoint.X < maxX && m_Side[i].MidPoint.X < minX)
                  {
                     minX = m_Side[i].MidPoint.X;
                     resultLine = m_Side[i];
                  }
               }
            }
            return resultLine;
         }
      }

      /// <summary>
      /// Mirror of Left for the rightmost side; starting from Xmin excludes a vertical edge lying
      /// at Xmin.
      /// </summary>
      public LineObject Right
      {
         get 
         {
            LineObject resultLine = null;
            SetSide();
            float maxX = float.MinValue;
            float minX = Xmin;
            for(int i=0; i<m_Side.Length; i++)
            {
               if(m_Side[i].IsVertical)
               {
                  if(m_Side[i].Sx > minX && m_Side[i].Sx > maxX)
                  {
                     maxX = m_Side[i].Sx;
                     resultLine = m_Side[i];
                  }
               }
            }
            if(resultLine != null) return resultLine;
            //x,y方向の最小の矩形が菱形になる場合があるので縦線のない場合は斜線上の点で調査
            maxX = float.MinValue;
            for(int i=0; i<m_Side.Length; i++)
            {
               if(!m_Side[i].IsHorizontal)
               {
                  if(m_Side[i].MidPoint.X > minX && m_Side[i].MidPoint.X > maxX)
                  {
                     maxX = m_Side[i].MidPoint.X;
                     resultLine = m_Side[i];
                  }
               }
            }
            return resultLine;
         }
      }

      /// <summary>
      /// 重心
      /// </summary>
      public PointF GravityCenter
      {
         // Splits the polygon into a fan of triangles from vertex 0 and averages their centroids
         // weighted by signed area. Signed areas let the fan work for concave simple polygons, and
         // a reversed vertex order flips every sign, leaving the ratio unchanged. For the square
         // (0,0),(2,0),(2,2),(0,2) both triangles have area 2, with centroids (4/3,2/3) and
         // (2/3,4/3), giving (1,1). A zero total area, as with fewer than three vertices, divides
         // 0 by 0 and yields NaN.
         get
         {
            float area = 0f;
            float gravityAreaX = 0f;
            float gravityAreaY = 0f;
            //外積を使って三角形に分割
            for(int i=2; i<m_Points.Length; i++)
            {
               float area1 = GetTriangleArea(m_Points[0],m_Points[i-1],m_Points[i]);
               PointF center = GetTriangleGravityCenter(m_Points[0],m_Points[i-1],m_Points[i]);
               gravityAreaX += area1 * center.X;
               gravityAreaY += area1 * center.Y;
               area += area1;
            }
            return new PointF(gravityAreaX/area, gravityAreaY/area);
         }
      }

      /// <summary>
      /// Gx and Gy each recompute the whole centroid.
      /// </summary>
      public float Gx
      {
         get { return GravityCenter.X; }
      }

      public float Gy
      {
         get { return GravityCenter.Y; }
      }

      /// <summary>
      ///  中点
      /// </summary>
      public PointF Center
      {
         // Center of the bounding box, not the centroid: for the L shape
         // (0,0),(4,0),(4,2),(2,2),(2,4),(0,4), Center is (2,2) while GravityCenter is (5/3,5/3).
         get { return new PointF(Xmin+MaxSize.Width/2,Ymin+MaxSize.Height/2); }
      }

      public float Cx
      {
         get { return Center.X; }
      }

      public float Cy
      {
         get { return Center.Y; }
      }

      /// <summary>
      /// 外接矩形のサイズ
      /// </summary>
      public SizeF MaxSize
      {
         // Width and height of the axis-aligned bounding box, each computed by a fresh scan of the
         // vertices.
         get { return new SizeF(Xmax-Xmin, Ymax-Ymin); }
      }

      /// <summary>
      /// 外接矩形の長径
      /// </summary>
      public float LongLength
      {
         get 
         {
            SizeF size = MaxSize;
            // A square counts as wide, so LongLength returns its width; ShortLength and
            // IsLandscape use the same tie rule.
            if(size.Width >= size.Height) return size.Width;
            else return size.Height;                        
         }
      }

      /// <summary>
      /// 外接矩形の短径
      /// </summary>
      public float ShortLength
      {
         get 
         {
            SizeF size = MaxSize;
            if(size.Width >= size.Height) return size.Height;
            else return size.Width;                        
         }
      }

      /// <summary>
      /// 横長かどうか
      /// </summary>
      public bool IsLandscape
      {
         get { return MaxSize.Width >= MaxSize.Height; }
      }

      /// <summary>
      /// 左端
      /// </summary>
      public float Xmin
      {
         get 
         {
            // With no vertices the loop never runs and float.MaxValue comes back; Xmax and Ymax
            // likewise return float.MinValue.
            float min = float.MaxValue;
            for(int i=0; i<m_Points.Length; i++)
            {
               if(m_Points[i].X < min) min = m_Points[i].X;
            }
            return min;
         }
      }

      /// <summary>
      /// 下端
      /// </summary>
      public float Ymin
      {
         get 
         {
            float min = float.MaxValue;
            for(int i=0; i<m_Points.Length; i++)
            {
               if(m_Points[i].Y < min) min = m_Points[i].Y;
            }
            return min;
         }
      }

      /// <summary>
      /// 右端
      /// </summary>
      public float Xmax
      {
         get 
         {
            float max = float.MinValue;
            for(int i=0; i<m_Points.Length; i++)
            {
               if(m_Points[i].X > max) max = m_Points[i].X;
            }
            return max;
         }
      }

      /// <summary>
      /// 上端
      /// </summary>
      public float Ymax
      {
         get 
         {
            float max = float.MinValue;
            for(int i=0; i<m_Points.Length; i++)
            {
               if(m_Points[i].Y > max) max = m_Points[i].Y;
            }
            return max;
         }
      }

      public string CenterString
      {
         // Parenthesised bounding-box center; GravityCenterString does the same for the centroid,
         // recomputing it once per coordinate.
         get { return "(" + Cx.ToString() + "," + Cy.ToString() + ")"; }
      }

      public string GravityCenterString
      {
         get { return "(" + Gx.ToString() + "," + Gy.ToString() + ")"; }
      }

      public string PointString
      {
         get
         {
            // Writes each vertex as (X,Y), joined by dashes with none after the last, for example
            // (0,0)-(1,0)-(1,1); an empty polygon gives an empty string.
            StringBuilder sb = new StringBuilder();
            for(int i=0; i<m_Points.Length; i++)
            {
               sb.Append("(");
               sb.Append(m_Points[i].X.ToString());
               sb.Append(",");
               sb.Append(m_Points[i].Y.ToString());
               sb.Append(")");
               if( i < m_Points.Length - 1) sb.Append("-");
            }
            return sb.ToString();
         }
      }

      public bool IsTriangle
      {
         // Counts the cached edges, so any three vertices qualify, collinear ones included, and
         // the count is the one from the last SetSide.
         get { return m_Side.Length == 3; }
      }

      public bool IsRectangle
      {
         get 
         {
            // True for four vertices whose side lengths equal the width, height, width and height
            // of the bounding box, in edge order. Edges start at the lowest, leftmost vertex and
            // run counterclockwise, so side 0 is the bottom: for (0,0),(4,0),(4,2),(0,2) the
            // lengths 4,2,4,2 match. A tilted square fails because its sides are shorter than its
            // box, and the test uses exact float equality.
            if(m_Side.Length == 4)
            {
               float line1Length = m_Side[0].GetLength();
               float line2Length = m_Side[1].GetLength();
               float line3Length = m_Side[2].GetLength();
               float line4Length = m_Side[3].GetLength();
               float width = Xmax - Xmin;
               float height = Ymax - Ymin;
               if(line1Length == width && line2Length == height && line3Length == width && line4Length == height) return true;
            }
            return false;
         }
      }

      /// <summary>
      /// 内部で使用してる辺を返します。
      /// </summary>
      public LineObject[] Side
      {
         get
         {
            // SetSide allocates new LineObject instances on every read, so sides taken from an
            // earlier read are separate objects from the current ones.
            SetSide();
            return m_Side;
         }
      }

      #endregion

      #region メソッド

      public void SetSide()
      {
         // A fresh array each call; SetSide replaces the edges rather than updating ones handed
         // out earlier.
         m_Side = new LineObject[m_Points.Length];
         for(int i=0; i<m_Side.Length; i++)
         {
            m_Side[i] = new LineObject();
         }
         // 一番下、かつ左の点を求める                  
         int pStart = -1;
         float yMin = float.MaxValue;
         for(int i=0; i<m_Points.Length; i++)
         {
            // The <= lets vertices of equal Y through: on a tie the smaller X wins, and a strictly
            // lower Y takes over. For (2,0),(0,0),(1,1), index 0 starts, index 1 ties at Y 0 with
            // a smaller X and takes over, and index 2 is higher, so the start is (0,0).
            if(m_Points[i].Y <= yMin)
            {
               yMin = m_Points[i].Y;                     
               if(pStart == -1)
               {
                  pStart = i;
               }
               else
               {
                  if(yMin == m_Points[pStart].Y)
                  {
                     if(m_Points[i].X < m_Points[pStart].X)
                     {
                        pStart = i;
                     }
                  }
                  else pStart = i;
               }
            }
         }
         //外周を計算                  
         int j = pStart;            

         // Walks forward for a vertex list IsClockwise does not call clockwise and backward for
         // one it does, so the edges run counterclockwise by that test. (2,0),(0,0),(1,1) tests
         // clockwise, so from (0,0) the edges are (0,0)-(2,0), (2,0)-(1,1) and (1,1)-(0,0).
         if(!IsClockwise())
         {
            for(int i=0; i<m_Points.Length; i++)
            {
               // Each edge's End is the next edge's Start, wrapping from the last edge back to the
               // first; IsExternalCorner and IsInternalCorner rely on this to find the two edges
               // meeting at a vertex.
               m_Side[i].Start = m_Points[j];
               if(j < m_Points.Length-1)
                  m_Side[i].End = m_Points[j+1];
               else m_Side[i].End = m_Points[0];
               j++;
               if(!(j<m_Points.Length)) j=0;
            }
         }
         else
         {
            for(int i=0; i<m_Points.Length; i++)
            {
               m_Side[i].Start = m_Points[j];
               if(j > 0) m_Side[i].End = m_Points[j-1];
               else m_Side[i].End = m_Points[m_Points.Length-1];
               j--;
               if(j < 0) j = m_Points.Length-1;
            }            
         }
      }

      /// <summary>
      /// Returns null unless IsRectangle holds. The corner passed is (Xmin,Ymax), the upper-left in
      /// this Y-up frame, together with the box width and height.
      /// </summary>
      public RectangleObject ToRectangle()
      {
         if(IsRectangle)
         {
            float width = Xmax - Xmin;
            float height = Ymax - Ymin;
            SizeF size = new SizeF(width,height);
            PointF point = new PointF(Xmin,Ymax);
            return new RectangleObject(point,size);
         }
         return null;
      }

      /// <summary>
      ///  一番下、かつ左の点から時計回りまたは反時計回り順で並べた各点を返します。
      /// </summary>
      /// <returns></returns>
      public PointF[] GetOrderedPoints()
      {
         // Uses the same start vertex and direction as SetSide, so entry i is the Start of edge i;
         // for (2,0),(0,0),(1,1) it returns (0,0),(2,0),(1,1). m_Points itself keeps its order.
         PointF[] resultPoints = new PointF[m_Points.Length];
         // 一番下、かつ左の点を求める                  
         int pStart = -1;
         float yMin = float.MaxValue;
         for(int i=0; i<m_Points.Length; i++)
         {
            if(m_Points[i].Y <= yMin)
            {
               yMin = m_Points[i].Y;                     
               if(pStart == -1)
               {
                  pStart = i;
               }
               else
               {
                  if(yMin == m_Points[pStart].Y)
                  {
                     if(m_Points[i].X < m_Points[pStart].X)
                     {
                        pStart = i;
                     }
                  }
                  else pStart = i;
               }
            }
         }
         //外周を計算                  
         int j = pStart;            

         if(!IsClockwise())
         {
            for(int i=0; i<m_Points.Length; i++)
            {
               resultPoints[i] = m_Points[j];
               j++;
               if(!(j<m_Points.Length)) j=0;
            }
         }
         else
         {
            for(int i=0; i<m_Points.Length; i++)
            {
               resultPoints[i] = m_Points[j];
               j--;
               if(j < 0) j = m_Points.Length-1;
            }            
         }
         return resultPoints;
      }

      /// <summary>
      ///  3つの点から成る三角形の重心を返します。
      /// </summary>
      /// <param name="p1">PointF</param>
      /// <param name="p2">PointF</param>
      /// <param name="p3">PointF</param>
      /// <returns></returns>
      private PointF GetTriangleGravityCenter(PointF p1, PointF p2, PointF p3)
      {
         // Plain average of the three vertices; GravityCenter weights these by GetTriangleArea.
         return new PointF((p1.X+p2.X+p3.X)/3f,(p1.Y+p2.Y+p3.Y)/3f);
      }

      /// <summary>
      ///  3つの点から成る三角形の面積をを返します。
      /// </summary>
      /// <param name="p1">PointF</param>
      /// <param name="p2">PointF</param>
      /// <param name="p3">PointF</param>
      /// <returns></returns>
      private float GetTriangleArea(PointF p1, PointF p2, PointF p3)
      {
         // Half the cross product of p1 to p2 and p1 to p3, positive when the three turn
         // counterclockwise with Y up: (0,0),(1,0),(0,1) gives 0.5, and swapping the last two
         // gives -0.5.
         return ((p2.X - p1.X) * (p3.Y - p1.Y) - (p2.Y - p1.Y) * (p3.X - p1.X))/2f;
      }

      /// <summary>
      /// 各頂点を結ぶ線の長さの総和を返します。
      /// </summary>
      /// <returns>各頂点を結ぶ線の長さの総和</returns>
      public float GetOuterLength()
      {
         // Sums the cached edge lengths, so it reflects the vertices at the last SetSide.
         float sum = 0f;
         for(int i=0; i<m_Side.Length; i++)
         {
            sum += m_Side[i].GetLength();
         }
         return sum;
      }

      /// <summary>
      /// 面積を返します。
      /// </summary>
      /// <returns></returns>
      public float GetArea()
      {
         // Shoelace sum over each edge, closing from the last vertex to the first, with the
         // absolute value so vertex order does not matter. For (0,0),(1,0),(1,1),(0,1) only the
         // edge from (1,1) to (0,1) contributes, 1 times 2 over 2, giving 1. One or two vertices
         // give 0.
         float deltaX = 0f;
         float sumX = 0f;
         float result = 0f;
         for(int p=0; p<m_Points.Length; p++)
         {
            if(p<m_Points.Length-1)
            {
               deltaX = m_Points[p].X - m_Points[p+1].X;
               sumX = m_Points[p].Y + m_Points[p+1].Y;
            }
            else
            {
               deltaX = m_Points[p].X - m_Points[0].X;
               sumX = m_Points[p].Y + m_Points[0].Y;
            }
            result += deltaX * sumX / 2f;
         }
         return Math.Abs(result);
      }
      /// <summary>
      /// 指定した中心と角度で回転させたポリゴンを返します。
      /// </summary>
      /// <param name="center">回転の中心</param>
      /// <param name="angle">回転角度</param>
      /// <returns>回転させたポリゴン</returns>
      public PolygonObject GetRotated(PointF center, float angle)
      {
         // Builds a new polygon from rotated copies of the vertices through
         // DrawingPanel.GetRotatedPoint. This polygon is unchanged, and the result takes only the
         // points, so its name, pen, fill and Info are defaults.
         PointF[] pointf = new PointF[m_Points.Length];
         for(int i=0; i<m_Points.Length; i++)
         {
            pointf[i] = DrawingPanel.GetRotatedPoint(m_Points[i], center, angle);
         }
         return new PolygonObject(pointf);
      }

      public bool IsMatch(PolygonObject polygon)
      {
         // Compares edge by edge in order. SetSide starts every polygon at its lowest, leftmost
         // vertex and runs counterclockwise, so the same shape listed from another vertex or in
         // the other direction gives the same edges: (0,0),(4,0),(4,2),(0,2) matches
         // (4,2),(0,2),(0,0),(4,0). This polygon's cached edges are used, while the other's are
         // rebuilt through Side.
         if(!m_Side.Length.Equals(polygon.Side.Length)) return false;
			for(int i = 0; i < m_Side.Length; i ++)
			{
            if(!m_Side[i].IsMatch(polygon.Side[i])) return false;
         }
         return true;
      }

      /// <summary>
      /// Decides whether a segment is at least partly within the polygon. Both ends strictly inside
      /// is a yes, and with includeOnline an edge overlapping the segment is a yes. An end on the
      /// outline or at an internal corner counts as anchored, and an anchored end plus an inside
      /// end is a yes. With includePartial, one inside end or crossings with more than one edge is
      /// also a yes.
      /// </summary>
      public bool IsInclude(LineObject line, bool includeOnline, bool includePartial)
      {
         if(IsInside(line.Start) && IsInside(line.End)) return true;
         bool s = false;
         bool e = false;
         int cross = 0;
         for(int i=0; i<m_Side.Length; i++)
         {
            if(includeOnline)
            {
               if(m_Side[i].IsDuplicate(line)) return true;
            }
            // Because of the else, an edge that holds the start is not also tested for the end;
            // the end can still be found on another edge.
            if (m_Side[i].Contains(line.Start, includeOnline)) s = true;
            else if(m_Side[i].Contains(line.End, includeOnline)) e = true;
            if(m_Side[i].HasCrossPoint(line)) cross++;
         }
         // An end at a vertex that GetLocation labels with a name containing Int, such as
         // IntLeftTop, counts as anchored even when the edge test missed it.
         if(!GetLocation(line.Start).ToString().IndexOf("Int").Equals(-1)) s = true;
         if(!GetLocation(line.End).ToString().IndexOf("Int").Equals(-1)) e = true;
         if(s && e) return true;
         if(s)
         {
            if(IsInside(line.End)) return true;
         }
         else if(e)
         {
            if(IsInside(line.Start)) return true;
         }
         if(includePartial)
         {
            if(IsInside(line.Start)) return true;
            if(IsInside(line.End)) return true;
            // Two or more crossed edges cover a segment that passes through the polygon with both
            // ends outside.
            if(cross > 1) return true;
         }
         return false;
      }

      /// <summary>
      /// Returns the part of the segment inside the polygon as a new LineObject, or null. The whole
      /// segment comes back in the cases IsInclude accepts. With includeOnline, an overlapping edge
      /// yields either the whole segment or the overlap from GetDuplicated; with includePartial,
      /// the segment is cut at its crossings.
      /// </summary>
      public LineObject IncludedLine(LineObject line, bool includeOnline, bool includePartial)
      {
         if(IsInside(line.Start) && IsInside(line.End)) return new LineObject(line.Start,line.End);
         bool s = false;
         bool e = false;
         int cross = 0;
         for(int i=0; i<m_Side.Length; i++)
         {
            if(includeOnline)
            {
               if(m_Side[i].IsDuplicate(line))
               {
                  // If the edge holds the whole segment, the segment itself is the answer.
                  // Otherwise a shared end with the other end inside or on the outline keeps it
                  // whole, and else only the overlap with the edge is returned.
                  if(m_Side[i].Contains(line,true)) return new LineObject(line.Start,line.End);
                  if(m_Side[i].Contains(line.Start,true))
                  {
                     if(IsInsideOrOnline(line.End)) return new LineObject(line.Start,line.End);
                     return m_Side[i].GetDuplicated(line);
                  }
                  if(m_Side[i].Contains(line.End,true))
                  {
                     if(IsInsideOrOnline(line.Start)) return new LineObject(line.Start,line.End);
                     return m_Side[i].GetDuplicated(line);
                  }
               }
            }
            if (m_Side[i].Contains(line.Start, false)) s = true;
            else if(m_Side[i].Contains(line.End, false)) e = true;
            if(m_Side[i].HasCrossPoint(line)) cross++;
         }
         if(!GetLocation(line.Start).ToString().IndexOf("Int").Equals(-1)) s = true;
         if(!GetLocation(line.End).ToString().IndexOf("Int").Equals(-1)) e = true;
         if(s && e) return new LineObject(line.Start,line.End);
         if(s)
         {
            if(IsInside(line.End)) return new LineObject(line.Start,line.End);
         }
         else if(e)
         {
            if(IsInside(line.Start)) return new LineObject(line.Start,line.End);
         }
         if(includePartial)
         {
            // Crossings here exclude extensions. An inside start pairs with the first crossing
            // distinct from it, and an inside end likewise. With both ends outside, the first two
            // crossings form the piece: a horizontal line through a square gives the chord between
            // its two crossing points.
            PointF[] cp = GetCrossPoints(line,false);
            for(int i=0; i<cp.Length; i++)
            {
               if(IsInside(line.Start))
               {
                  if(!cp[i].Equals(line.Start)) return new LineObject(line.Start,cp[i]);
               }
               else if(IsInside(line.End))
               {
                  if(!cp[i].Equals(line.End)) return new LineObject(cp[i],line.End);
               }
            }
            if(cp.Length > 1) return new LineObject(cp[0],cp[1]);
         }
         return null;
      }

      public bool IsInside(PointObject point)
      {
         return IsInside(point.Point);
      }

      /// <summary>
      /// Only the two ends are tested; the stretch between them is not checked against the outline.
      /// </summary>
      public bool IsInside(LineObject line)
      {
         return IsInside(line.Start) && IsInside(line.End);
      }

      /// <summary>
      /// Every polyline vertex must be strictly inside, and an empty polyline gives true.
      /// </summary>
      public bool IsInside(PolylineObject polyline)
      {
         for(int i=0; i<polyline.Points.Length; i++)
         {
            PointF p = polyline.Points[i];       
            if(!IsInside(p)) return false;
         }
         return true;
      }
      /// <summary>
      /// Tests the ends of each rectangle side, so all four corners must be strictly inside.
      /// </summary>
      public bool IsInside(RectangleObject rect)
      {
         for(int i=0; i<rect.Side.Length; i++)
         {
            LineObject line = rect.Side[i];
            if(!IsInside(line)) return false;
         }
         return true;
      }

      /// <summary>
      /// Tests vertices only; a vertex lying on this outline makes the answer false.
      /// </summary>
      public bool IsInside(PolygonObject p)
      {
         for(int i=0; i<p.Points.Length; i++)
         {
            if(!IsInside(p.Points[i])) return false;
         }
         return true;
      }

      /// <summary>
      /// Uses only the text object's LeftTop point.
      /// </summary>
      public bool IsInside(StringObject s)
      {
         return IsInside(s.LeftTop);
      }

      /// <summary>
      /// Points on the outline are excluded first. The count then visits each edge whose X range
      /// straddles point.X and adds or subtracts one depending on which side of the edge the point
      /// lies; edges above and below an outside point cancel. For the unit square listed
      /// counterclockwise and the point (0.5,0.5), the bottom and top edges both add one, giving 2
      /// and true; for (0.5,2) one adds and the other subtracts, giving 0 and false.
      /// </summary>
      public bool IsInside(PointF point)
      {
         for(int i=0; i<m_Side.Length; i++)
         {
            //線上の点ならばfalseを返す
            if(m_Side[i].Contains(point, true)) return false;
         }
         int cnt = 0;
         for(int i=0; i<m_Points.Length; i++)
         {
            float farX = point.X - m_Points[i].X;
            float farX2 = 0f;
            if(i < m_Points.Length-1) farX2 = point.X - m_Points[i+1].X;
            else farX2 = point.X - m_Points[0].X;
            // The half-open test treats a vertex at exactly point.X as lying to the right, so an
            // edge passing through that X is counted once.
            if((farX < 0 && farX2 >=0) || (farX >= 0 && farX2 < 0))
            {
               float farY = point.Y - m_Points[i].Y;
               float distanceX = 0f;
               float distanceY = 0f;
               if(i < m_Points.Length-1)
               {
                  distanceX = m_Points[i+1].X - m_Points[i].X;
                  distanceY = m_Points[i+1].Y - m_Points[i].Y;
               }
               else
               {
                  distanceX = m_Points[0].X - m_Points[i].X;
                  distanceY = m_Points[0].Y - m_Points[i].Y;
               }
               if(farX * distanceY < farY * distanceX) cnt++;
               else cnt--;
            }
         }
         // Zero means outside; any other count, positive or negative, means inside, so vertex
         // order does not matter.
         if(cnt==0) return false;
         return true;
      }

      /// <summary>
      /// Every rectangle corner must be inside or on the outline; the edges between corners are not
      /// checked.
      /// </summary>
      public bool IsInsideOrOnline(RectangleObject rect)
      {
         PointF[] points = rect.Points;
         for(int i=0; i<points.Length; i++)
         {
            if(!IsInsideOrOnline(points[i])) return false;
         }
         return true;
      }

      /// <summary>
      /// A polygon whose vertices all lie on this outline can still cover area outside it when this
      /// outline is concave, so the other polygon's centroid must also be inside or on the outline;
      /// a copy of this polygon passes because its centroid is inside.
      /// </summary>
      public bool IsInsideOrOnline(PolygonObject polygon)
      {
         PointF[] points = polygon.Points;
         for(int i=0; i<points.Length; i++)
         {
            if(!IsInsideOrOnline(points[i])) return false;
         }
         if(!IsInsideOrOnline(polygon.GravityCenter)) return false;
         return true;
      }

      /// <summary>
      /// Same crossing count as IsInside(PointF), except that a point on the outline returns true
      /// at once.
      /// </summary>
      public bool IsInsideOrOnline(PointF point)
      {
         for(int i=0; i<m_Side.Length; i++)
         {
            //線上の点ならばtrueを返す
            if(m_Side[i].Contains(point, true)) return true;
         }
         int cnt = 0;
         for(int i=0; i<m_Points.Length; i++)
         {
            float farX = point.X - m_Points[i].X;
            float farX2 = 0f;
            if(i < m_Points.Length-1) farX2 = point.X - m_Points[i+1].X;
            else farX2 = point.X - m_Points[0].X;
            if((farX < 0 && farX2 >=0) || (farX >= 0 && farX2 < 0))
            {
               float farY = point.Y - m_Points[i].Y;
               float distanceX = 0f;
               float distanceY = 0f;
               if(i < m_Points.Length-1)
               {
                  distanceX = m_Points[i+1].X - m_Points[i].X;
                  distanceY = m_Points[i+1].Y - m_Points[i].Y;
               }
               else
               {
                  distanceX = m_Points[0].X - m_Points[i].X;
                  distanceY = m_Points[0].Y - m_Points[i].Y;
               }
               if(farX * distanceY < farY * distanceX) cnt++;
               else cnt--;
            }
         }
         if(cnt==0) return false;
         return true;
      }

      /// <summary>
      /// True when some edge holds the whole segment, as judged by LineObject.Contains with its
      /// flag set.
      /// </summary>
      public bool Contains(LineObject line)
      {
         for(int i=0; i<m_Side.Length; i++)
         {
            if (m_Side[i].Contains(line, true)) return true;
         }
         return false;
      }

      /// <summary>
      /// True when the segment overlaps some edge, per LineObject.IsDuplicate.
      /// </summary>
      public bool IsDuplicate(LineObject line)
      {
         for(int i=0; i<m_Side.Length; i++)
         {
            if (m_Side[i].IsDuplicate(line)) return true;
         }
         return false;
      }

      /// <summary>
      /// includeVertex is passed straight to each edge's Contains.
      /// </summary>
      public bool IsOnLine(PointF point, bool includeVertex)
      {
         for(int i=0; i<m_Side.Length; i++)
         {
            if(m_Side[i].Contains(point, includeVertex)) return true;
         }
         return false;
      }

      /// <summary>
      /// Exact float equality with a listed vertex, so a point off by rounding is not a vertex.
      /// </summary>
      public bool IsVertex(PointF point)
      {
         for(int i=0; i<m_Points.Length; i++)
         {
            if(m_Points[i].Equals(point)) return true;
         }
         return false;
      }

      /// <summary>
      /// Tries containment tests before crossing points. First it checks whether any vertex or edge
      /// midpoint of one polygon is strictly inside the other. Next it looks for a crossing that is
      /// a vertex of neither polygon. Last it checks whether one polygon lies wholly inside or on
      /// the other.
      /// </summary>
      public bool IntersectsWith(PolygonObject p)
      {
         for(int i=0; i<p.Points.Length; i++)
         {
            if(IsInside(p.Points[i])) return true;
         }
         for(int i=0; i<m_Points.Length; i++)
         {
            if(p.IsInside(m_Points[i])) return true;
         }
         for(int i=0; i<p.Side.Length; i++)
         {
            if(IsInside(p.Side[i].MidPoint)) return true;
         }
         for(int i=0; i<m_Side.Length; i++)
         {
            if(p.IsInside(m_Side[i].MidPoint)) return true;
         }
         PointF[] cp = GetCrossPoints(p,false);
         for(int i=0; i<cp.Length; i++)
         {
            // A crossing at a vertex of either polygon is skipped, so outlines that meet only at
            // corners are not counted by this test.
            if(!IsVertex(cp[i]) && !p.IsVertex(cp[i])) return true;
         }
         if(IsInsideOrOnline(p).Equals(true) || p.IsInsideOrOnline(this).Equals(true)) return true;
         return false;
      }

      /// <summary>
      /// 重なった部分のポリゴンを返します。
      /// </summary>
      /// <param name="p">Polygon</param>
      /// <returns></returns>
      public PolygonObject[] GetInterSection(PolygonObject p)
      {
         List<LineObject> edges = new List<LineObject>();
         try
         {
            PolygonObject[] resultPolygon = new PolygonObject[1];
            // When p lies entirely inside or on this polygon, the result has two elements, this
            // and p, instead of one joined outline. Without an overlap it has none. Callers must
            // handle all three lengths.
            if(this.IsInsideOrOnline(p))
            {
               resultPolygon = new PolygonObject[2];
               resultPolygon[0] = this;
               resultPolygon[1] = p;
               return resultPolygon;
            }
            // Edges of p clipped to this polygon and edges of this polygon clipped to p together
            // trace the overlap's outline; IncludedLine is called without includeOnline and with
            // includePartial.
            for(int i=0; i<p.Side.Length; i++)
            {
               LineObject line2 = p.Side[i];
               LineObject line = IncludedLine(line2, false, true);
               if(line != null) edges.Add(line);
            }
            for(int i=0; i<m_Side.Length; i++)
            {
               LineObject line = m_Side[i];
               LineObject line2 = p.IncludedLine(line, false, true);
               if(line2 != null) edges.Add(line2);
            }
            // Fewer than three clipped edges cannot close an area, so there is no overlap and the
            // result is empty.
            if(edges.Count >= 3)
            {
               // One point per edge, with the outline closing from the last point back to the
               // first, so n edges give n vertices. The first edge seeds two points, and each
               // later edge that starts or ends at the last point found adds its other end. For
               // edges a-b, c-d, b-c, d-a the seed gives a,b, then b-c adds c and c-d adds d,
               // filling all four slots.
               PointF[] contactPoints = new PointF[edges.Count];
               LineObject pointCheckLine = edges[0];
               contactPoints[0] = pointCheckLine.Left;
               contactPoints[1] = pointCheckLine.Right;
               edges.Remove(pointCheckLine);
               int k = 2;
               int l = 0;
               for(int i=0; i<edges.Count; i++)
               {
                  l++;
                  LineObject line = edges[i];
                  if(line.Start.Equals(contactPoints[k-1]))
                  {
                     contactPoints[k] = line.End;
                     k++;
                     edges.Remove(line);
                     if(k > contactPoints.Length-1)
                     {
                        break;
                     }                  
                     pointCheckLine = line;
                     // Setting i to -1 restarts the scan at 0 after each match, because a removed
                     // edge shifts the list and the next link can be anywhere in it.
                     i = -1;
                  }
                  else if(line.End.Equals(contactPoints[k-1]))
                  {
                     contactPoints[k] = line.Start;
                     k++;
                     edges.Remove(line);
                     if(k > contactPoints.Length-1)
                     {
                        break;
                     }                  
                     pointCheckLine = line;
                     i = -1;
                  }
                  // Caps the total scan steps, counted across restarts, at 1000, throwing an
                  // ApplicationException beyond that.
                  if(l>999) throw new ApplicationException("ﾙｰﾌﾟｶｳﾝﾀが最大値を超えました。");
               }
               // Reaching the end of the list with slots still empty means some edge never linked,
               // and that is reported as an exception rather than a partial polygon.
               if(k < contactPoints.Length) throw new ApplicationException("外周を閉じられませんでした。");
               PolygonObject newPolygon = new PolygonObject(contactPoints);
               resultPolygon[0] = newPolygon;
            }
            else
            {
               resultPolygon = new PolygonObject[0];
            }
            return resultPolygon;
         }
         catch(Exception e)
         {
            // Every failure, including the two above, is rethrown as an ApplicationException with
            // the method name appended to its message, without the original as inner exception.
            throw new ApplicationException(e.Message + "(PolygonObject.GetIntersection)");
         }
         finally
         {
            edges = null;
         }
      }

      /// <summary>
      /// Tests every pair of edges from both polygons; a point is kept unless both of its
      /// coordinates are NaN, and each distinct point is kept once.
      /// </summary>
      public PointF[] GetCrossPoints(PolygonObject p, bool includeExt)
      {
         List<PointF> points = new List<PointF>();
         for(int i=0; i<m_Side.Length; i++)
         {
            LineObject line1 = m_Side[i];
            for(int j=0; j<p.Side.Length; j++)
            {
               LineObject line2 = p.Side[j];
               PointF point = line1.GetCrossPoint(line2, includeExt);
               if(!point.X.Equals(float.NaN) || !point.Y.Equals(float.NaN))
               {
                  if(!points.Contains(point)) points.Add(point);
               }
            }
         }
         return points.ToArray();
      }

      /// <summary>
      /// Parallel edges are skipped before asking for a crossing; a point is kept only when both
      /// coordinates are numbers, and repeats are not removed.
      /// </summary>
      public PointF[] GetCrossPoints(LineObject line, bool includeExt)
      {
         List<PointF> points = new List<PointF>();
         for(int i=0; i<m_Side.Length; i++)
         {
            if(!line.IsParallel(m_Side[i]))
            {
               PointF point = line.GetCrossPoint(m_Side[i], includeExt);
               if(!point.X.Equals(float.NaN) && !point.Y.Equals(float.NaN)) points.Add(point);
            }
         }
         return points.ToArray();

      }

      /// <summary>
      /// Stops at the first edge that yields a crossing, using the same test as
      /// GetCrossPoints(LineObject).
      /// </summary>
      public bool HasCrossPoint(LineObject line, bool includeExt)
      {
         for(int i=0; i<m_Side.Length; i++)
         {
            if(!line.IsParallel(m_Side[i]))
            {
               PointF point = line.GetCrossPoint(m_Side[i], includeExt);
               if(!point.X.Equals(float.NaN) && !point.Y.Equals(float.NaN)) return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Rotates the vertices in place through DrawingPanel.GetRotatedPoint, writing into the array
      /// held in m_Points, which may be the caller's. No events are raised, and the edges stay as
      /// they were until SetSide runs.
      /// </summary>
      public void Rotate(PointF center, float angle)
      {
         for(int i=0; i<m_Points.Length; i++)
         {
            m_Points[i] = DrawingPanel.GetRotatedPoint(m_Points[i], center, angle);
         }
      }

      /// <summary>
      /// Mirrors each point across a horizontal line, using its Y, or a vertical line, using its X.
      /// For any other line each point is reflected across the line through its two ends. Sides
      /// and events are not updated.
      /// </summary>
      public void Invert(LineObject line)
      {
         float[] x = new float[m_Points.Length];
         float[] y = new float[m_Points.Length];
         if(line.IsHorizontal)
         {
            for(int i=0; i<m_Points.Length; i++)
            {
               x[i] = m_Points[i].X;
               // For a horizontal line at Y 2, a vertex at Y 5 becomes 3, then -3, then -1.
               y[i] = m_Points[i].Y - line.Start.Y; //一旦原点へ移す
               y[i] = -y[i];                        //反転させる
               y[i] += line.Start.Y;                //原点から移す
            }
         }
         else if(line.IsVertical)
         {
            for(int i=0; i<m_Points.Length; i++)
            {
               x[i] = m_Points[i].X - line.Start.X; //一旦原点へ移す
               x[i] = -x[i];                        //反転させる
               x[i] += line.Start.X;                //原点から移す
               y[i] = m_Points[i].Y;               
            }            
         }
         else
         {
            // For the line (0,0)-(1,1) and the vertex (1,0): t is 0.5, the foot of the
            // perpendicular is (0.5,0.5), and the mirror is (2 times 0.5 minus 1, 2 times 0.5
            // minus 0), which is (0,1).
            float ax = line.Ex - line.Sx;
            float ay = line.Ey - line.Sy;
            float len2 = ax * ax + ay * ay;
            for(int i=0; i<m_Points.Length; i++)
            {
               float px = m_Points[i].X - line.Sx;
               float py = m_Points[i].Y - line.Sy;
               float t = (px * ax + py * ay) / len2;
               x[i] = 2f * (line.Sx + t * ax) - m_Points[i].X;
               y[i] = 2f * (line.Sy + t * ay) - m_Points[i].Y;
            }
         }
         // Results are collected in x and y first, then written back as new points into the same
         // array.
         for(int i=0; i<m_Points.Length; i++)
         {
            m_Points[i] = new PointF(x[i],y[i]);
         }
      }

      /// <summary>
      /// The new polygon gets a copy of the point array, so Rotate or Invert on either one moves
      /// only that one. If highlight is on, the highlighted color and width are what gets copied.
      /// Setting properties here raises the clone's events before anyone can subscribe.
      /// </summary>
      public PolygonObject Clone()
      {
         // Id and HighLight are not carried over, so the clone has Id -1 and starts
         // un-highlighted, with the default black, 1-wide saved pen rather than this polygon's.
         // The Info setter detaches the clone from the table made in its constructor and attaches
         // it to the copy.
         PolygonObject clone = new PolygonObject((PointF[])m_Points.Clone(),m_Name,m_Color,m_Width,m_Style,m_Layer,m_Visible,m_Enabled);
         clone.IsFill = m_IsFill;
         clone.FillColor = m_FillColor;
         clone.ShowCrossLine = m_ShowCrossLine;
         clone.CrossColor = m_CrossColor;
         clone.CrossWidth = m_CrossWidth;
         clone.CrossStyle = m_CrossStyle;
         clone.Tag = m_Tag;
         clone.Locked = m_Locked;
         clone.Info = m_Info.Clone();
         return clone;
      }

      /// <summary>
      /// Copies style and metadata straight into fields, so no events fire and highlight is left as
      /// it is; Points and Id stay unchanged. Values are read through the other polygon's
      /// properties, so a highlighted source passes its yellow, 4-wide pen, and the saved pen here
      /// is not updated. Info goes through the setter, moving the subscription to a copy of the
      /// other table.
      /// </summary>
      public void CopyData(PolygonObject polygon)
      {
         m_Name = polygon.Name;
         m_Color = polygon.Color;
         m_Width = polygon.Width;
         m_Style = polygon.Style;
         m_Layer = polygon.Layer;
         m_IsFill = polygon.IsFill;
         m_FillColor = polygon.FillColor;
         m_ShowCrossLine = polygon.ShowCrossLine;
         m_CrossColor = polygon.CrossColor;
         m_CrossWidth = polygon.CrossWidth;
         m_CrossStyle = polygon.CrossStyle;
         m_Tag = polygon.Tag;
         m_Locked = polygon.Locked;
         Info = polygon.Info.Clone();
      }

      /// <summary>
      /// 外周線上にある指定した線の位置情報を求める
      /// </summary>
      /// <param name="line"></param>
      /// <returns></returns>
      public PolygonLocationEnum GetDuplicatedLocation(LineObject line)
      {
         // The first edge that overlaps the segment decides the result. That edge, not the
         // segment, is classified, so a segment covering part of a bottom edge reports that edge's
         // label.
         for(int i=0; i<m_Side.Length; i++)
         {
            if(m_Side[i].IsDuplicate(line))
               return GetLocation(m_Side[i]);
         }
         return PolygonLocationEnum.NotOnLine;
      }


      /// <summary>
      /// 指定したLineObjectの配置位置を外側から見たポリゴンに対して求める
      /// </summary>
      /// <param name="line"></param>
      /// <returns></returns>
      public PolygonLocationEnum GetLocation(LineObject line)
      {
		bool isOnLine = false;
         LineObject matchedSide = null;
         for(int i=0; i < m_Side.Length; i ++)
         {
            // Only an edge that IsMatch accepts counts, so a segment lying along part of an edge
            // returns NotOnLine; GetDuplicatedLocation covers that case.
            if(m_Side[i].IsMatch(line))
            {
               isOnLine = true;
               matchedSide = m_Side[i];
               break;
            }
         }
         if(!isOnLine) return PolygonLocationEnum.NotOnLine;
         // Sides built by SetSide always run counterclockwise with Y up, so the polygon lies to
         // the left of each side. Within 45 degrees of horizontal, a side running toward +X has
         // the polygon above it, so it is a bottom side. A steeper side running toward -Y has the
         // polygon on its +X side, so it is a left side.
         float angle = line.GetAngle(line.Left);
         // Angles from 0 to 45 and from 315 to 360, ends included, count as near-horizontal, and
         // the rest as near-vertical. The matched edge's direction then decides: on the square
         // (0,0),(4,0),(4,4),(0,4), taking its horizontal edges as near-horizontal, (0,0)-(4,0)
         // runs toward +X and is the bottom, and (4,4)-(0,4) is the top. (0,4)-(0,0) runs toward
         // -Y and is the left, and (4,0)-(4,4) is the right.
         bool hCheck = 0 <= angle && angle <= 45 || 315 <= angle && angle <= 360;
         if(hCheck)
         {
            // 横よりの線の場合
            if(matchedSide.Ex > matchedSide.Sx) return PolygonLocationEnum.BottomSide;
            else return PolygonLocationEnum.TopSide;
         }
         else
         {
            // 縦よりの線の場合
            if(matchedSide.Ey < matchedSide.Sy) return PolygonLocationEnum.LeftSide;
            else return PolygonLocationEnum.RightSide;
         }
      }

      /// <summary>
      /// 指定した頂点がポリゴンのどの位置にあるかを返します。
      /// </summary>
      /// <param name="vertex">PointFの頂点</param>
      /// <returns>PolygonLocationEnum</returns>
      public PolygonLocationEnum GetLocation(PointF vertex)
      {
         // A listed vertex is labelled by its corner type; any other point takes the label of the
         // first edge containing it, or NotOnLine.
         bool isVertex = false;
         for(int i=0; i<m_Points.Length; i++)
         {
            if(m_Points[i].Equals(vertex))
            {
               isVertex = true;
               break;
            }
         }
         if(isVertex)
         {
            // Vertices that are not external, including straight-through ones where the edges turn
            // by zero, go to the internal branch. In both branches, a NotCorner answer falls
            // through to the RightBottom value.
            if(IsExternalCorner(vertex))
            {
               CornerPositionEnum corner = GetExternalCorner(vertex);
               if(corner == CornerPositionEnum.LeftTop)
                  return PolygonLocationEnum.ExtLeftTop;
               else if(corner == CornerPositionEnum.RightTop)
                  return PolygonLocationEnum.ExtRightTop;
               else if(corner == CornerPositionEnum.LeftBottom)
                  return PolygonLocationEnum.ExtLeftBottom;
               else
                  return PolygonLocationEnum.ExtRightBottom;
            }
            else
            {
               CornerPositionEnum corner = GetInternalCorner(vertex);
               if(corner == CornerPositionEnum.LeftTop)
                  return PolygonLocationEnum.IntLeftTop;
               else if(corner == CornerPositionEnum.RightTop)
                  return PolygonLocationEnum.IntRightTop;
               else if(corner == CornerPositionEnum.LeftBottom)
                  return PolygonLocationEnum.IntLeftBottom;
               else
                  return PolygonLocationEnum.IntRightBottom;
            }
         }
         else
         {
            for(int i=0; i<m_Side.Length; i++)
            {
               if(m_Side[i].Contains(vertex,false)) return GetLocation(m_Side[i]);
            }
         }
         return PolygonLocationEnum.NotOnLine;
      }

      /// <summary>
      /// Keeps horizontal edges that GetLocation calls BottomSide, so a slanted edge labelled
      /// BottomSide is left out, unlike with GetSide(BottomSide). GetTopSides, GetLeftSides and
      /// GetRightSides apply the same rule to horizontal or vertical edges.
      /// </summary>
      public List<LineObject> GetBottomSides()
      {
         List<LineObject> bSides = new List<LineObject>();
         for(int i=0; i<m_Side.Length; i++)
         {
            if(m_Side[i].IsHorizontal && GetLocation(m_Side[i]) == PolygonLocationEnum.BottomSide)
               bSides.Add(m_Side[i]);
         }
         return bSides;
      }

      public List<LineObject> GetTopSides()
      {
         List<LineObject> tSides = new List<LineObject>();
         for(int i=0; i<m_Side.Length; i++)
         {
            if(m_Side[i].IsHorizontal && GetLocation(m_Side[i]) == PolygonLocationEnum.TopSide)
               tSides.Add(m_Side[i]);
         }
         return tSides;
      }

      public List<LineObject> GetLeftSides()
      {
         List<LineObject> lSides = new List<LineObject>();
         for(int i=0; i<m_Side.Length; i++)
         {
            if(m_Side[i].IsVertical && GetLocation(m_Side[i]) == PolygonLocationEnum.LeftSide)
               lSides.Add(m_Side[i]);
         }
         return lSides;
      }

      public List<LineObject> GetRightSides()
      {
         List<LineObject> rSides = new List<LineObject>();
         for(int i=0; i<m_Side.Length; i++)
         {
            if(m_Side[i].IsVertical && GetLocation(m_Side[i]) == PolygonLocationEnum.RightSide)
               rSides.Add(m_Side[i]);
         }
         return rSides;
      }

      /// <summary>
      /// Every edge whose label equals location, slanted ones included, in edge order.
      /// </summary>
      public Lines GetSide(PolygonLocationEnum location)
      {
         Lines side = new Lines();
         for(int i=0; i<m_Side.Length; i++)
         {
            if(GetLocation(m_Side[i]) == location) side.Add(m_Side[i]);
         }
         return side;
      }

      /// <summary>
      /// The first edge with that label that contains the point, using Contains with its flag set;
      /// null if there is none.
      /// </summary>
      public LineObject GetSide(PolygonLocationEnum location, PointF point)
      {
         for(int i=0; i<m_Side.Length; i++)
         {
            if(GetLocation(m_Side[i]) == location)
            {
               if(m_Side[i].Contains(point,true)) return m_Side[i];
            }
         }
         return null;
      }

      /// <summary>
      /// Sums, over each vertex, the cross product of the unit vectors of the edge into it and the
      /// edge out of it, which is the sine of each turn; a negative total means clockwise with Y
      /// up. For (0,0),(1,0),(1,1),(0,1) each turn gives +1, the total is 4, and the result is
      /// false. A repeated consecutive vertex gives a zero-length edge, 0/0 makes the sum NaN, and
      /// since NaN &lt; 0 is false the result is false.
      /// </summary>
      public bool IsClockwise()
      {
         float result = 0;    
         for(int i=0; i<m_Points.Length; i++)
         {
            int a = i;
            int b = i+1;
            int c = i+2;
            // Indices wrap: with four vertices the triples are (0,1,2), (1,2,3), (2,3,0) and
            // (3,0,1).
            if(a == m_Points.Length-2)
            {
               c = 0;
            }
            else if(a == m_Points.Length-1)
            {
               b = 0;
               c = 1;
            }
            PointF p1 = m_Points[a];
            PointF p2 = m_Points[b];
            // p3 equals p2, so line2 starts where line1 ends: the two lines are the consecutive
            // edges a to b and b to c.
            PointF p3 = m_Points[b];
            PointF p4 = m_Points[c];
            LineObject line1 = new LineObject(p1,p2);
            LineObject line2 = new LineObject(p3,p4);
            float x1 = line1.Ex - line1.Sx;
            float y1 = line1.Ey - line1.Sy;
            float x2 = line2.Ex - line2.Sx;
            float y2 = line2.Ey - line2.Sy;
            float dx1 = x1/(float)Math.Sqrt(Math.Pow(x1,2)+Math.Pow(y1,2));
            float dy1 = y1/(float)Math.Sqrt(Math.Pow(x1,2)+Math.Pow(y1,2));
            float dx2 = x2/(float)Math.Sqrt(Math.Pow(x2,2)+Math.Pow(y2,2));
            float dy2 = y2/(float)Math.Sqrt(Math.Pow(x2,2)+Math.Pow(y2,2));
            result += (dx1 * dy2) - (dx2 * dy1);
         }      
         if(result < 0) return true;
         return false;
      }

      /// <summary>
      /// Finds the pair of edges meeting at the point, the one ending there and the next starting
      /// there, and takes the cross product of their unit directions. Because edges run
      /// counterclockwise, a left turn, which is positive, marks an outward corner: at (4,0) on the
      /// square (0,0),(4,0),(4,4),(0,4), (1,0) then (0,1) gives 1, external. At the notch (2,2) of
      /// the L shape (0,0),(4,0),(4,2),(2,2),(2,4),(0,4), (-1,0) then (0,1) gives -1. A zero turn
      /// or a non-vertex gives false.
      /// </summary>
      public bool IsExternalCorner(PointF point)
      {
         bool pointFound = false;
			for(int i=0; i<m_Points.Length; i++)
			{
				if(point.Equals(m_Points[i]))
				{
					pointFound = true;
					break;
				}
			}
			if(!pointFound) return false;
         float resultAngle = 0f;
         for(int i=0; i<m_Side.Length; i++)
         {
            int prev = i - 1;
            if(prev < 0) prev = m_Side.Length - 1;
            if(m_Side[i].Start.Equals(point) && m_Side[prev].End.Equals(point))
            {
               LineObject lineA = m_Side[prev];
               LineObject lineB = m_Side[i];
               float x1 = lineA.Ex - lineA.Sx;
               float y1 = lineA.Ey - lineA.Sy;
               float x2 = lineB.Ex - lineB.Sx;
               float y2 = lineB.Ey - lineB.Sy;
               float dx1 = x1/(float)Math.Sqrt(Math.Pow(x1,2)+Math.Pow(y1,2));
               float dy1 = y1/(float)Math.Sqrt(Math.Pow(x1,2)+Math.Pow(y1,2));
               float dx2 = x2/(float)Math.Sqrt(Math.Pow(x2,2)+Math.Pow(y2,2));
               float dy2 = y2/(float)Math.Sqrt(Math.Pow(x2,2)+Math.Pow(y2,2));
               resultAngle = (dx1 * dy2) - (dx2 * dy1);
            }
         }
         if(resultAngle > 0) return true;
         return false;
      }

      /// <summary>
      /// Angle-based variant: takes each edge's angle at the point through LineObject.GetAngle,
      /// wraps the difference into the -180 to 180 range, and treats zero or more as external, so a
      /// straight-through vertex counts as external here but not in IsExternalCorner.
      /// </summary>
      public bool IsExternalCornerOld(PointF point)
      {
         bool pointFound = false;
			for(int i=0; i<m_Points.Length; i++)
			{
				if(point.Equals(m_Points[i]))
				{
					pointFound = true;
					break;
				}
			}
			if(!pointFound) return false;
         float resultAngle = 0f;
         for(int i=0; i<m_Side.Length; i++)
         {
            int prev = i-1;
            if(prev < 0) prev = m_Side.Length-1;
            if(m_Side[i].Start.Equals(point) && m_Side[prev].End.Equals(point))
            {
               float sideAngle1 = m_Side[prev].GetAngle(point);
               float sideAngle2 = m_Side[i].GetAngle(point);
               // For example, angles 350 and 10 give a difference of 340, which wraps so the
               // result is -20.
               if(sideAngle1-sideAngle2 < -180) sideAngle1 += 360;
               else if(sideAngle1-sideAngle2 > 180) sideAngle1 -= 360;
               resultAngle = sideAngle1-sideAngle2;
               break;
            }
         }
         return resultAngle >= 0;
      }

      /// <summary>
      /// Same pair search as IsExternalCorner with the opposite sign: a right turn on the
      /// counterclockwise edges, such as -1 at the L shape's notch (2,2), is internal, and a zero
      /// turn is neither.
      /// </summary>
      public bool IsInternalCorner(PointF point)
      {
         bool pointFound = false;
			for(int i=0; i<m_Points.Length; i++)
			{
				if(point.Equals(m_Points[i]))
				{
					pointFound = true;
					break;
				}
			}
			if(!pointFound) return false;
         float resultAngle = 0f;
         for(int i=0; i<m_Side.Length; i++)
         {
            int prev = i-1;
            if(prev < 0) prev = m_Side.Length-1;
            if(m_Side[i].Start.Equals(point) && m_Side[prev].End.Equals(point))
            {
               LineObject lineA = m_Side[prev];
               LineObject lineB = m_Side[i];
               float x1 = lineA.Ex - lineA.Sx;
               float y1 = lineA.Ey - lineA.Sy;
               float x2 = lineB.Ex - lineB.Sx;
               float y2 = lineB.Ey - lineB.Sy;
               float dx1 = x1/(float)Math.Sqrt(Math.Pow(x1,2)+Math.Pow(y1,2));
               float dy1 = y1/(float)Math.Sqrt(Math.Pow(x1,2)+Math.Pow(y1,2));
               float dx2 = x2/(float)Math.Sqrt(Math.Pow(x2,2)+Math.Pow(y2,2));
               float dy2 = y2/(float)Math.Sqrt(Math.Pow(x2,2)+Math.Pow(y2,2));
               resultAngle = (dx1 * dy2) - (dx2 * dy1);
            }
         }
         if(resultAngle < 0) return true;
         return false;
      }

      /// <summary>
      /// Counterpart of IsExternalCornerOld that returns true for a negative wrapped difference;
      /// zero counts as external there, so the two never both hold.
      /// </summary>
      public bool IsInternalCornerOld(PointF point)
      {
         bool pointFound = false;
			for(int i=0; i<m_Points.Length; i++)
			{
				if(point.Equals(m_Points[i]))
				{
					pointFound = true;
					break;
				}
			}
			if(!pointFound) return false;
         float resultAngle = 0f;
         for(int i=0; i<m_Side.Length; i++)
         {
            int prev = i-1;
            if(prev < 0) prev = m_Side.Length-1;
            if(m_Side[i].Start.Equals(point) && m_Side[prev].End.Equals(point))
            {
               float sideAngle1 = m_Side[prev].GetAngle(point);
               float sideAngle2 = m_Side[i].GetAngle(point);
               if(sideAngle1-sideAngle2 < -180) sideAngle1 += 360;
               else if(sideAngle1-sideAngle2 > 180) sideAngle1 -= 360;
               resultAngle = sideAngle1-sideAngle2;
               break;
            }
         }
         return resultAngle < 0;
      }

      /// <summary>
      /// Labels each of the two edges at the vertex with GetLocation and maps a horizontal label
      /// paired with a vertical one to a corner, in either order. The two edges are neighbours in
      /// edge order, or the first and last edge at the start vertex, hence the search over all
      /// later edges. Two labels of the same kind, such as two BottomSide edges, find nothing and
      /// give NotCorner. At the square's (4,0), a BottomSide and a RightSide edge give RightBottom.
      /// </summary>
      public CornerPositionEnum GetExternalCorner(PointF point)
      {
         if(!IsExternalCorner(point)) return CornerPositionEnum.NotCorner;
         for(int i=0; i<m_Side.Length; i++)
         {
            if(m_Side[i].Start.Equals(point) || m_Side[i].End.Equals(point))
            {
               PolygonLocationEnum loc1 = GetLocation(m_Side[i]);
               for(int j=i+1; j<m_Side.Length; j++)
               {
                  if(m_Side[j].Start.Equals(point) || m_Side[j].End.Equals(point))
                  {
                     PolygonLocationEnum loc2 = GetLocation(m_Side[j]);
                     if(loc1 == PolygonLocationEnum.BottomSide)
                     {
                        if(loc2 == PolygonLocationEnum.LeftSide) return CornerPositionEnum.LeftBottom;
                        else if (loc2 == PolygonLocationEnum.RightSide) return CornerPositionEnum.RightBottom;
                     }
                     else if(loc1 == PolygonLocationEnum.TopSide)
                     {
                        if(loc2 == PolygonLocationEnum.LeftSide) return CornerPositionEnum.LeftTop;
                        else if(loc2 == PolygonLocationEnum.RightSide) return CornerPositionEnum.RightTop;                        
                     }
                     else if(loc1 == PolygonLocationEnum.LeftSide)
                     {
                        if(loc2 == PolygonLocationEnum.BottomSide) return CornerPositionEnum.LeftBottom;
                        else if(loc2 == PolygonLocationEnum.TopSide) return CornerPositionEnum.LeftTop;
                     }
                     else if(loc1 == PolygonLocationEnum.RightSide)
                     {
                        if(loc2 == PolygonLocationEnum.BottomSide) return CornerPositionEnum.RightBottom;
                        else if(loc2 == PolygonLocationEnum.TopSide) return CornerPositionEnum.RightTop;
                     }
                  }
               }
            }
         }
         return CornerPositionEnum.NotCorner;
      }

      /// <summary>
      /// Same mapping for internal corners: at the L shape's notch (2,2) the incoming edge runs
      /// toward -X, a TopSide, and the outgoing one toward +Y, a RightSide, so the corner is
      /// RightTop.
      /// </summary>
      public CornerPositionEnum GetInternalCorner(PointF point)
      {
         if(!IsInternalCorner(point)) return CornerPositionEnum.NotCorner;
         for(int i=0; i<m_Side.Length; i++)
         {
            if(m_Side[i].Start.Equals(point) || m_Side[i].End.Equals(point))
            {
               PolygonLocationEnum loc1 = GetLocation(m_Side[i]);
               for(int j=i+1; j<m_Side.Length; j++)
               {
                  if(m_Side[j].Start.Equals(point) || m_Side[j].End.Equals(point))
                  {
                     PolygonLocationEnum loc2 = GetLocation(m_Side[j]);
                     if(loc1 == PolygonLocationEnum.BottomSide)
                     {
                        if(loc2 == PolygonLocationEnum.LeftSide) return CornerPositionEnum.LeftBottom;
                        else if (loc2 == PolygonLocationEnum.RightSide) return CornerPositionEnum.RightBottom;
                     }
                     else if(loc1 == PolygonLocationEnum.TopSide)
                     {
                        if(loc2 == PolygonLocationEnum.LeftSide) return CornerPositionEnum.LeftTop;
                        else if(loc2 == PolygonLocationEnum.RightSide) return CornerPositionEnum.RightTop;                        
                     }
                     else if(loc1 == PolygonLocationEnum.LeftSide)
                     {
                        if(loc2 == PolygonLocationEnum.BottomSide) return CornerPositionEnum.LeftBottom;
                        else if(loc2 == PolygonLocationEnum.TopSide) return CornerPositionEnum.LeftTop;
                     }
                     else if(loc1 == PolygonLocationEnum.RightSide)
                     {
                        if(loc2 == PolygonLocationEnum.BottomSide) return CornerPositionEnum.RightBottom;
                        else if(loc2 == PolygonLocationEnum.TopSide) return CornerPositionEnum.RightTop;
                     }
                  }
               }
            }
         }
         return CornerPositionEnum.NotCorner;
      }

      /// <summary>
      /// A negative offset moves the corners that GetOuterPolygon pushes outward inward by d
      /// instead.
      /// </summary>
      public PolygonObject GetInnerPolygon(float d)
      {
         return this.GetOuterPolygon(-d);
      }

      /// <summary>
      /// 外形を計算
      /// </summary>
      /// <param name="d">単位mm</param>
      /// <returns></returns>
      public PolygonObject GetOuterPolygon(float d)
      {
         // Moves each labelled corner diagonally by d, for example left and down for LeftBottom,
         // and moves internal corners the same way as external ones with the same label; other
         // vertices stay where they are. For the L shape with d = 1 and the labels GetLocation
         // gives its axis-aligned edges, (0,0) goes to (-1,-1), (4,2) to (5,3) and the notch
         // (2,2), labelled IntRightTop, to (3,3). Each edge of that L moves out by 1, and the
         // vertex order follows m_Points.
         List<PointF> points = new List<PointF>();         
         for(int i=0; i<m_Points.Length; i++)
         {
            PolygonLocationEnum location = GetLocation(m_Points[i]);
            if(location == PolygonLocationEnum.ExtLeftBottom)
               points.Add(new PointF(m_Points[i].X-d,m_Points[i].Y-d));
            else if(location == PolygonLocationEnum.ExtRightBottom)
               points.Add(new PointF(m_Points[i].X+d,m_Points[i].Y-d));
            else if(location == PolygonLocationEnum.ExtLeftTop)
               points.Add(new PointF(m_Points[i].X-d,m_Points[i].Y+d));
            else if(location == PolygonLocationEnum.ExtRightTop)
               points.Add(new PointF(m_Points[i].X+d,m_Points[i].Y+d));
            else if(location == PolygonLocationEnum.IntLeftBottom)
               points.Add(new PointF(m_Points[i].X-d,m_Points[i].Y-d));
            else if(location == PolygonLocationEnum.IntRightBottom)
               points.Add(new PointF(m_Points[i].X+d,m_Points[i].Y-d));
            else if(location == PolygonLocationEnum.IntLeftTop)
               points.Add(new PointF(m_Points[i].X-d,m_Points[i].Y+d));
            else if(location == PolygonLocationEnum.IntRightTop)
               points.Add(new PointF(m_Points[i].X+d,m_Points[i].Y+d));
            else
               points.Add(m_Points[i]);
         }
         PointF[] resultPoints = points.ToArray();
         return new PolygonObject(resultPoints);
      }

      /// <summary>
      /// 外形を計算
      /// 各Pointの位置によってdxとdyの座標の増減値が違うので引数と増減を間違えないこと
      /// </summary>
      /// <param name="dx">単位mm</param>
      /// <param name="dy">単位mm</param>
      /// <returns></returns>
      public PolygonObject GetOuterPolygon(float dx, float dy)
      {
         // As above, with dx applied to X and dy to Y; a negative pair shrinks the outline the way
         // GetInnerPolygon does.
         List<PointF> points = new List<PointF>();         
         for(int i=0; i<m_Points.Length; i++)
         {
            PolygonLocationEnum location = GetLocation(m_Points[i]);
            if(location == PolygonLocationEnum.ExtLeftBottom)
               points.Add(new PointF(m_Points[i].X-dx,m_Points[i].Y-dy));
            else if(location == PolygonLocationEnum.ExtRightBottom)
               points.Add(new PointF(m_Points[i].X+dx,m_Points[i].Y-dy));
            else if(location == PolygonLocationEnum.ExtLeftTop)
               points.Add(new PointF(m_Points[i].X-dx,m_Points[i].Y+dy));
            else if(location == PolygonLocationEnum.ExtRightTop)
               points.Add(new PointF(m_Points[i].X+dx,m_Points[i].Y+dy));
            else if(location == PolygonLocationEnum.IntLeftBottom)
               points.Add(new PointF(m_Points[i].X-dx,m_Points[i].Y-dy));
            else if(location == PolygonLocationEnum.IntRightBottom)
               points.Add(new PointF(m_Points[i].X+dx,m_Points[i].Y-dy));
            else if(location == PolygonLocationEnum.IntLeftTop)
               points.Add(new PointF(m_Points[i].X-dx,m_Points[i].Y+dy));
            else if(location == PolygonLocationEnum.IntRightTop)
               points.Add(new PointF(m_Points[i].X+dx,m_Points[i].Y+dy));
            else
               points.Add(m_Points[i]);
         }
         PointF[] resultPoints = points.ToArray();
         return new PolygonObject(resultPoints);
      }

      /// <summary>
      /// Returns the first edge overlapping the segment, or null. The edge itself is returned, not
      /// a copy, so changes to it alter this polygon's cached edges until SetSide replaces them.
      /// </summary>
      public LineObject GetDuplicatedSide(LineObject line)
      {
         for(int i=0; i<m_Side.Length; i++)
         {
            if(m_Side[i].IsDuplicate(line)) return m_Side[i];
         }
         return null;
      }

      /// <summary>
      /// Among edges with the same horizontal-or-not state as the segment, keeps those whose X span
      /// overlaps the segment once moved to the segment's Y. It returns the one with the smallest
      /// distance between the edge's start Y and the segment's, the first on ties, or null if none
      /// overlap.
      /// </summary>
      public LineObject GetNearSide(LineObject line)
      {
         LineObject nearSide = null;
         float nearValue = float.MaxValue;
         for(int i=0; i<m_Side.Length; i++ )
         {
            if(m_Side[i].IsHorizontal == line.IsHorizontal)
            {                      
               // check用ラインの位置を使用して(Sx,Line.Sy)―(Ex,Line.Sy)の線と衝突しているかどうかを求める
               LineObject side = new LineObject(new PointF(m_Side[i].Sx,line.Sy),new PointF(m_Side[i].Ex,line.Sy));
               if(side.IsDuplicate(line))
               {
                  float tmpNearValue = Math.Abs(m_Side[i].Sy - line.Sy);
                  if(tmpNearValue < nearValue)
                  {
                     nearValue = tmpNearValue;
                     nearSide = m_Side[i];
                  }
               }
            }
         }
         return nearSide;
      }

      /// <summary>
      /// A change inside Info drops highlight and raises DataChanged, but BeforeDataChange is not
      /// raised for it.
      /// </summary>
      private void m_Info_DataChanged(object sender, EventArgs e)
      {
         if(m_HighLight) HighLight = false;
         if(DataChanged != null)
            DataChanged(this,EventArgs.Empty);
      }

      #endregion
	}
}
