/*
 * Represents one drawable point marker: a position with an angle, shape, size, pen color, width,
 * dash style, fill flag, layer data and an attribute table, plus geometry helpers for the anchored
 * center, the bounding rectangle, the polygon outline, copying, moving, rotating and mirroring.
 * Most property setters raise BeforeDataChange before writing their field and DataChanged after
 * it. The position, angle, name, layer, sublayer, tag and lock setters also clear any highlight in
 * between. Highlighting swaps the live color and width for a fixed highlight pair and saves the
 * originals; turning it off copies them back. Edits inside the Info table come back through
 * m_Info_DataChanged, while the constructors, Move, Rotate, Invert and CopyData write fields
 * directly and raise no events.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO {
	/// <summary>
	/// PointObject 的摘要描述。
	/// </summary>
	public class PointObject {
		/// <summary>
		/// This field is public and writable, so ClassName returns whatever was last stored here
		/// rather than a fixed value.
		/// </summary>
		public string m_ClassName = "PointObject";
		/// <summary>
		/// Stays -1 until assigned through Id, because no constructor sets it and Clone does not
		/// copy it, so every clone also starts at -1.
		/// </summary>
		private int m_Id = -1;								// Id
		private PointF m_Point = new PointF(0, 0);			// 中心点座標
		private float m_Angle = 0;							// 旋轉角度
		private string m_Name = string.Empty;				// 點名稱
		/// <summary>
		/// Selects the offset that Center applies. The default CenterCenter is not matched by any
		/// branch in Center, so it leaves Center equal to the point.
		/// </summary>
		private PointLocationEnum m_Location = PointLocationEnum.CenterCenter; // 點位置
		private PointShapeEnum m_Shape = PointShapeEnum.Circle;				// 形狀
		/// <summary>
		/// This default of 100 by 100 is what Center, Rectangle and ToPolygonObject use when an
		/// overload does not pass a size.
		/// </summary>
		private SizeF m_Size = new SizeF(100, 100);			// 矩形尺寸
		private Color m_Color = Color.Black;				// 顏色
		private float m_Width = 1;							// 寬度
		private DashStyle m_Style = DashStyle.Solid;		// 樣式
		private bool m_IsFill = false;						// 是否Fill
		private string m_Layer = string.Empty;				// 層
		private string m_SubLayer = string.Empty;			// 子層
		private string m_Tag = string.Empty;				// 標籤
		private bool m_Locked = false;						// 鎖定
		private bool m_HighLight = false;					// 高亮
		/// <summary>
		/// The highlight color and highlight width are only read in this class, so switching the
		/// highlight on always applies yellow and width 4.
		/// </summary>
		private Color m_HighLightColor = Color.Yellow;		// 高亮色
		/// <summary>
		/// Holds the color that was live before the highlight was switched on, together with
		/// m_OriginalWidth below; HighLight = false copies both back into m_Color and m_Width.
		/// </summary>
		private Color m_OriginalColor = Color.Black;		// 原始色
		private float m_HighLightWidth = 4;					// 高亮寬度
		private float m_OriginalWidth = 1;					// 原始寬度
		private bool m_Visible = true;						// 可見性
		private bool m_Enabled = true;						// 可用性
		/// <summary>
		/// Every constructor subscribes m_Info_DataChanged to this table, and the Info setter moves
		/// that subscription when the table is replaced.
		/// </summary>
		private HashtableEx m_Info = new HashtableEx();		// 屬性資訊

		/// <summary>
		/// Setters raise this while the old value is still stored, and DataChanged after the new
		/// value is written, so listeners can capture a before/after pair.
		/// </summary>
		public event EventHandler BeforeDataChange;			// 資料改變前事件
		public event EventHandler DataChanged;				// 資料改變事件

		/// <summary>
		/// 建構式
		/// </summary>
		public PointObject() {
			// No overload chains to another, so each one repeats this subscription; without it,
			// edits to the Info table would not reach this object.
			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}

		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="angle">旋轉角度</param>
		/// <param name="name">點名稱</param>
		/// <param name="location">點位置</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		/// <param name="color">顏色</param>
		/// <param name="width">寬度</param>
		/// <param name="style">樣式</param>
		/// <param name="isFill">Fill</param>
		/// <param name="layer">層名稱</param>
		/// <param name="visible">可見性</param>
		/// <param name="enabled">可用性</param>
		public PointObject(PointF point, float angle, string name, PointLocationEnum location, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style, bool isFill, string layer, bool visible, bool enabled) {
			// Fields not passed to an overload keep their initializers: angle 0, CenterCenter,
			// size 100 by 100, black, width 1, solid, unfilled, empty strings, visible and
			// enabled. Fields are written directly, so construction raises no events.
			m_Point = point;
			m_Angle = angle;
			m_Name = name;
			m_Location = location;
			m_Shape = shape;
			m_Size = size;
			m_Color = color;
			m_Width = width;
			m_Style = style;
			m_IsFill = isFill;
			m_Layer = layer;
			m_Visible = visible;
			m_Enabled = enabled;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="angle">旋轉角度</param>
		/// <param name="name">點名稱</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		/// <param name="color">顏色</param>
		/// <param name="width">寬度</param>
		/// <param name="style">樣式</param>
		/// <param name="isFill">Fill</param>
		/// <param name="layer">層名稱</param>
		/// <param name="visible">可見性</param>
		/// <param name="enabled">可用性</param>
		public PointObject(PointF point, float angle, string name, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style, bool isFill, string layer, bool visible, bool enabled) {
			// Without a location parameter, this overload leaves Location at CenterCenter, so
			// Center returns the point itself.
			m_Point = point;
			m_Angle = angle;
			m_Name = name;
			m_Shape = shape;
			m_Size = size;
			m_Color = color;
			m_Width = width;
			m_Style = style;
			m_IsFill = isFill;
			m_Layer = layer;
			m_Visible = visible;
			m_Enabled = enabled;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="name">點名稱</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		/// <param name="color">顏色</param>
		/// <param name="width">寬度</param>
		/// <param name="style">樣式</param>
		/// <param name="isFill">Fill</param>
		/// <param name="layer">層名稱</param>
		/// <param name="visible">可見性</param>
		/// <param name="enabled">可用性</param>
		public PointObject(PointF point, string name, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style, bool isFill, string layer, bool visible, bool enabled) {
			m_Point = point;
			m_Name = name;
			m_Shape = shape;
			m_Size = size;
			m_Color = color;
			m_Width = width;
			m_Style = style;
			m_IsFill = isFill;
			m_Layer = layer;
			m_Visible = visible;
			m_Enabled = enabled;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="name">點名稱</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		/// <param name="color">顏色</param>
		/// <param name="width">寬度</param>
		/// <param name="style">樣式</param>
		/// <param name="layer">層名稱</param>
		/// <param name="visible">可見性</param>
		/// <param name="enabled">可用性</param>
		public PointObject(PointF point, string name, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style, string layer, bool visible, bool enabled) {
			// Without a fill parameter, this overload leaves IsFill false.
			m_Point = point;
			m_Name = name;
			m_Shape = shape;
			m_Size = size;
			m_Color = color;
			m_Width = width;
			m_Style = style;
			m_Layer = layer;
			m_Visible = visible;
			m_Enabled = enabled;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="angle">旋轉角度</param>
		/// <param name="name">點名稱</param>
		/// <param name="location">點位置</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		/// <param name="color">顏色</param>
		/// <param name="width">寬度</param>
		/// <param name="style">樣式</param>
		/// <param name="isFill">Fill</param>
		/// <param name="layer">層名稱</param>
		public PointObject(PointF point, float angle, string name, PointLocationEnum location, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style, bool isFill, string layer) {
			m_Point = point;
			m_Angle = angle;
			m_Name = name;
			m_Location = location;
			m_Shape = shape;
			m_Size = size;
			m_Color = color;
			m_Width = width;
			m_Style = style;
			m_IsFill = isFill;
			m_Layer = layer;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="angle">旋轉角度</param>
		/// <param name="name">點名稱</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		/// <param name="color">顏色</param>
		/// <param name="width">寬度</param>
		/// <param name="style">樣式</param>
		/// <param name="isFill">Fill</param>
		/// <param name="layer">層名稱</param>
		public PointObject(PointF point, float angle, string name, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style, bool isFill, string layer) {
			m_Point = point;
			m_Angle = angle;
			m_Name = name;
			m_Shape = shape;
			m_Size = size;
			m_Color = color;
			m_Width = width;
			m_Style = style;
			m_IsFill = isFill;
			m_Layer = layer;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="name">點名稱</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		/// <param name="color">顏色</param>
		/// <param name="width">寬度</param>
		/// <param name="style">樣式</param>
		/// <param name="isFill">Fill</param>
		/// <param name="layer">層名稱</param>
		public PointObject(PointF point, string name, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style, bool isFill, string layer) {
			m_Point = point;
			m_Name = name;
			m_Shape = shape;
			m_Size = size;
			m_Color = color;
			m_Width = width;
			m_Style = style;
			m_IsFill = isFill;
			m_Layer = layer;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="angle">旋轉角度</param>
		/// <param name="name">點名稱</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		/// <param name="color">顏色</param>
		/// <param name="width">寬度</param>
		/// <param name="style">樣式</param>
		/// <param name="layer">層名稱</param>
		public PointObject(PointF point, float angle, string name, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style, string layer) {
			m_Point = point;
			m_Angle = angle;
			m_Name = name;
			m_Shape = shape;
			m_Size = size;
			m_Color = color;
			m_Width = width;
			m_Style = style;
			m_Layer = layer;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="name">點名稱</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		/// <param name="color">顏色</param>
		/// <param name="width">寬度</param>
		/// <param name="style">樣式</param>
		/// <param name="layer">層名稱</param>
		public PointObject(PointF point, string name, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style, string layer) {
			m_Point = point;
			m_Name = name;
			m_Shape = shape;
			m_Size = size;
			m_Color = color;
			m_Width = width;
			m_Style = style;
			m_Layer = layer;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="name">點名稱</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		/// <param name="color">顏色</param>
		/// <param name="width">寬度</param>
		/// <param name="style">樣式</param>
		public PointObject(PointF point, string name, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style) {
			m_Point = point;
			m_Name = name;
			m_Shape = shape;
			m_Size = size;
			m_Color = color;
			m_Width = width;
			m_Style = style;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="name">點名稱</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		/// <param name="color">顏色</param>
		/// <param name="width">寬度</param>
		public PointObject(PointF point, string name, PointShapeEnum shape, SizeF size, Color color, float width) {
			m_Point = point;
			m_Name = name;
			m_Shape = shape;
			m_Size = size;
			m_Color = color;
			m_Width = width;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="name">點名稱</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		public PointObject(PointF point, string name, PointShapeEnum shape, SizeF size) {
			m_Point = point;
			m_Name = name;
			m_Shape = shape;
			m_Size = size;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="shape">形狀</param>
		/// <param name="size">尺寸</param>
		public PointObject(PointF point, PointShapeEnum shape, SizeF size) {
			m_Point = point;
			m_Shape = shape;
			m_Size = size;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		/// <param name="name">點名稱</param>
		public PointObject(PointF point, string name) {
			m_Point = point;
			m_Name = name;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="point">中心點座標</param>
		public PointObject(PointF point) {
			// Only the position is set; all other fields keep their initializer defaults.
			m_Point = point;

			m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
		}

		/// <summary>
		/// 類別名稱
		/// </summary>
		public string ClassName {
			get { return m_ClassName; }
		}

		/// <summary>
		/// Id
		/// </summary>
		public int Id {
			get {
				return m_Id;
			}
			set {
				m_Id = value;
			}
		}
		/// <summary>
		/// 中心點座標
		/// </summary>
		public PointF Point {
			get {
				return m_Point;
			}
			set {
				// The event comes before the write, so handlers still see the old point.
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_Point = value;

				// Clearing the highlight through the HighLight setter copies the saved color and
				// width back, so after the edit the object carries its normal pen values.
				if (m_HighLight)
					HighLight = false;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 中心點座標X
		/// </summary>
		public float X {
			get {
				return m_Point.X;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				// Writing the X member of the stored struct field changes it in place, and the Y
				// setter does the same for Y; both follow the same event and highlight steps as
				// Point.
				m_Point.X = value;

				if (m_HighLight)
					HighLight = false;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 中心點座標Y
		/// </summary>
		public float Y {
			get {
				return m_Point.Y;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_Point.Y = value;

				if (m_HighLight)
					HighLight = false;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 旋轉角度
		/// </summary>
		public float Angle {
			get {
				return m_Angle;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				// The angle is in degrees (Center converts it with PI/180) and is stored without
				// normalising, so values such as -90 or 400 are kept as given.
				m_Angle = value;

				if (m_HighLight)
					HighLight = false;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 點名稱
		/// </summary>
		public string Name {
			get {
				return m_Name;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_Name = value;

				if (m_HighLight)
					HighLight = false;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 點位置
		/// </summary>
		public PointLocationEnum Location {
			get {
				return m_Location;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				// Unlike the position, angle and text setters, the Location, Shape, Size, Style
				// and IsFill setters leave the highlight on.
				m_Location = value;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 形狀
		/// </summary>
		public PointShapeEnum Shape {
			get {
				return m_Shape;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_Shape = value;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 矩形尺寸
		/// </summary>
		public SizeF Size {
			get {
				return m_Size;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_Size = value;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 顏色
		/// </summary>
		public Color Color {
			get {
				return m_Color;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_Color = value;
				// While highlighted, the new color also becomes the saved original, and the
				// highlight stays on. For example, highlighted and then Color = Red gives m_Color
				// Red and m_OriginalColor Red, so HighLight = false keeps Red instead of restoring
				// the earlier color.
				if (m_HighLight)
					m_OriginalColor = value;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 寬度
		/// </summary>
		public float Width {
			get {
				return m_Width;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_Width = value;
				// As with Color, while highlighted the new width also replaces the saved original,
				// so turning the highlight off keeps this width.
				if (m_HighLight)
					m_OriginalWidth = value;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 樣式
		/// </summary>
		public DashStyle Style {
			get {
				return m_Style;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_Style = value;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Fill
		/// </summary>
		public bool IsFill {
			get {
				return m_IsFill;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_IsFill = value;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 層
		/// </summary>
		public string Layer {
			get {
				return m_Layer;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_Layer = value;

				if (m_HighLight)
					HighLight = false;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 子層
		/// </summary>
		public string SubLayer {
			get {
				return m_SubLayer;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_SubLayer = value;

				if (m_HighLight)
					HighLight = false;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 標籤
		/// </summary>
		public string Tag {
			get {
				return m_Tag;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_Tag = value;

				if (m_HighLight)
					HighLight = false;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 鎖定
		/// </summary>
		public bool Locked {
			get {
				return m_Locked;
			}
			set {
				if (BeforeDataChange != null)
					BeforeDataChange(this, EventArgs.Empty);

				m_Locked = value;

				if (m_HighLight)
					HighLight = false;

				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 屬性資訊
		/// </summary>
		public HashtableEx Info {
			get {
				return m_Info;
			}
			set {
				// Removing the handler with a newly created delegate works because delegate
				// equality compares the target and the method. The old table stops reporting to
				// this object, null is accepted, and this setter raises no events.
				if (m_Info != null)
					m_Info.DataChanged -= new EventHandler(m_Info_DataChanged);
				m_Info = value;
				if (m_Info != null)
					m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
			}
		}
		/// <summary>
		/// 是否高亮
		/// </summary>
		public bool HighLight {
			get {
				return m_HighLight;
			}
			set {
				// The previous state matters only for saving the originals. This setter raises
				// neither BeforeDataChange nor DataChanged. Example: Blue, width 2; true saves
				// Blue/2 and sets Yellow/4; false sets Blue/2 again.
				bool wasHighLight = m_HighLight;
				m_HighLight = value;
				if (m_HighLight) {
					// The original color and width are saved only when highlight was off before.
					// Setting HighLight to true twice therefore keeps the first saved originals
					// instead of overwriting them with the highlight values.
					if (!wasHighLight) {
						m_OriginalColor = m_Color;
						m_OriginalWidth = m_Width;
					}
					m_Color = m_HighLightColor;
					m_Width = m_HighLightWidth;
				} else {
					// Turning the highlight off copies whatever the original fields hold back into
					// the live color and width.
					m_Color = m_OriginalColor;
					m_Width = m_OriginalWidth;
				}
			}
		}
		/// <summary>
		/// 可見性
		/// </summary>
		public bool Visible {
			get {
				return m_Visible;
			}
			set {
				// Visible and Enabled are plain flags: their setters raise no events and do not
				// touch the highlight.
				m_Visible = value;
			}
		}
		/// <summary>
		/// 可用性
		/// </summary>
		public bool Enabled {
			get {
				return m_Enabled;
			}
			set {
				m_Enabled = value;
			}
		}

		/// <summary>
		/// 中心點座標字串
		/// </summary>
		public string PointString {
			get {
				// float.ToString uses the current culture, so under a comma decimal separator the
				// pair becomes ambiguous, for example "(1,5,2)" instead of "(1.5,2)".
				return "(" + m_Point.X.ToString() + "," + m_Point.Y.ToString() + ")";
			}
		}
		/// <summary>
		/// 所在位置中心點
		/// </summary>
		public PointF Center {
			get {
				// The offset runs from the stored point to the middle of the size box, chosen by
				// Location and by which quarter-turn range m_Angle falls in, and is then rotated
				// by m_Angle.
				float dx = 0;
				float dy = 0;
				if (m_Location == PointLocationEnum.LeftTop) {
					// The ranges are (45,135], (135,225] and (225,315]. Any other angle, including
					// 0 to 45, above 315, negatives and values over 360 such as 370 or -90, takes
					// the last branch of each location.
					if (45 < m_Angle && m_Angle <= 135) {
						dx = -m_Size.Width / 2;
						dy = -m_Size.Height / 2;
					} else if (135 < m_Angle && m_Angle <= 225) {
						dx = -m_Size.Width / 2;
						dy = m_Size.Height / 2;
					} else if (225 < m_Angle && m_Angle <= 315) {
						dx = m_Size.Width / 2;
						dy = m_Size.Height / 2;
					} else {
						dx = m_Size.Width / 2;
						dy = -m_Size.Height / 2;
					}
				} else if (m_Location == PointLocationEnum.LeftCenter) {
					if (45 < m_Angle && m_Angle <= 135) {
						dx = 0;
						dy = -m_Size.Height / 2;
					} else if (135 < m_Angle && m_Angle <= 225) {
						dx = -m_Size.Width / 2;
						dy = 0;
					} else if (225 < m_Angle && m_Angle <= 315) {
						dx = 0;
						dy = m_Size.Height / 2;
					} else {
						dx = m_Size.Width / 2;
						dy = 0;
					}
				} else if (m_Location == PointLocationEnum.LeftBottom) {
					if (45 < m_Angle && m_Angle <= 135) {
						dx = m_Size.Width / 2;
						dy = -m_Size.Height / 2;
					} else if (135 < m_Angle && m_Angle <= 225) {
						dx = -m_Size.Width / 2;
						dy = -m_Size.Height / 2;
					} else if (225 < m_Angle && m_Angle <= 315) {
						dx = -m_Size.Width / 2;
						dy = m_Size.Height / 2;
					} else {
						dx = m_Size.Width / 2;
						dy = m_Size.Height / 2;
					}
				} else if (m_Location == PointLocationEnum.CenterTop) {
					if (45 < m_Angle && m_Angle <= 135) {
						dx = -m_Size.Width / 2;
						dy = 0;
					} else if (135 < m_Angle && m_Angle <= 225) {
						dx = 0;
						dy = m_Size.Height / 2;
					} else if (225 < m_Angle && m_Angle <= 315) {
						dx = m_Size.Width / 2;
						dy = 0;
					} else {
						dx = 0;
						dy = -m_Size.Height / 2;
					}
				} else if (m_Location == PointLocationEnum.CenterBottom) {
					if (45 < m_Angle && m_Angle <= 135) {
						dx = m_Size.Width / 2;
						dy = 0;
					} else if (135 < m_Angle && m_Angle <= 225) {
						dx = 0;
						dy = -m_Size.Height / 2;
					} else if (225 < m_Angle && m_Angle <= 315) {
						dx = -m_Size.Width / 2;
						dy = 0;
					} else {
						dx = 0;
						dy = m_Size.Height / 2;
					}
				} else if (m_Location == PointLocationEnum.RightTop) {
					if (45 < m_Angle && m_Angle <= 135) {
						dx = -m_Size.Width / 2;
						dy = m_Size.Height / 2;
					} else if (135 < m_Angle && m_Angle <= 225) {
						dx = m_Size.Width / 2;
						dy = m_Size.Height / 2;
					} else if (225 < m_Angle && m_Angle <= 315) {
						dx = m_Size.Width / 2;
						dy = -m_Size.Height / 2;
					} else {
						dx = -m_Size.Width / 2;
						dy = -m_Size.Height / 2;
					}
				} else if (m_Location == PointLocationEnum.RightCenter) {
					if (45 < m_Angle && m_Angle <= 135) {
						dx = 0;
						dy = m_Size.Height / 2;
					} else if (135 < m_Angle && m_Angle <= 225) {
						dx = m_Size.Width / 2;
						dy = 0;
					} else if (225 < m_Angle && m_Angle <= 315) {
						dx = 0;
						dy = -m_Size.Height / 2;
					} else {
						dx = -m_Size.Width / 2;
						dy = 0;
					}
				} else if (m_Location == PointLocationEnum.RightBottom) {
					if (45 < m_Angle && m_Angle <= 135) {
						dx = m_Size.Width / 2;
						dy = m_Size.Height / 2;
					} else if (135 < m_Angle && m_Angle <= 225) {
						dx = m_Size.Width / 2;
						dy = -m_Size.Height / 2;
					} else if (225 < m_Angle && m_Angle <= 315) {
						dx = -m_Size.Width / 2;
						dy = -m_Size.Height / 2;
					} else {
						dx = -m_Size.Width / 2;
						dy = m_Size.Height / 2;
					}
				}

				// The angle is converted from degrees to radians, and (dx, dy) is rotated by it
				// before the point is added. Example: LeftTop, point (0,0), 100 by 100. At 0°,
				// dx=50 and dy=-50, giving (50,-50). At 90°, dx=-50 and dy=-50 with cos≈0 and
				// sin=1, giving x=50 and y=-50. At 180°, dx=-50 and dy=50 with cos=-1, again
				// giving (50,-50). The per-range tables cancel the rotation, up to float rounding.
				double theta = Math.PI * m_Angle / 180;
				float fSin = (float)Math.Sin(theta);
				float fCos = (float)Math.Cos(theta);
				float x;
				float y;

				x = (dx * fCos) - (dy * fSin);
				y = (dy * fCos) + (dx * fSin);

				x += m_Point.X;
				y += m_Point.Y;
				return new PointF(x, y);
			}
		}
		/// <summary>
		/// 矩形
		/// </summary>
		public RectangleF Rectangle {
			get {
				// The corner is X minus half the width and Y plus half the height, and Location
				// and Angle are ignored. Example: point (10,20), size 100 by 100 gives a rectangle
				// at (-40,70) with size 100 by 100.
				PointF p = new PointF(this.X - (this.Size.Width / 2), this.Y + (this.Size.Height / 2));
				return new RectangleF(p, this.Size);
			}
		}

		/// <summary>
		/// PointObject轉換PolygonObject
		/// </summary>
		/// <returns>PolygonObject</returns>
		public PolygonObject ToPolygonObject() {
			// The four corners are built around m_Point in the order (-,-), (+,-), (+,+), (-,+) by
			// half the size. Location is ignored, and only the geometry is passed to
			// PolygonObject, not the color, width, style or layer.
			PointF[] pf = new PointF[4];
			pf[0] = new PointF(m_Point.X - m_Size.Width / 2, m_Point.Y - m_Size.Height / 2);
			pf[1] = new PointF(m_Point.X + m_Size.Width / 2, m_Point.Y - m_Size.Height / 2);
			pf[2] = new PointF(m_Point.X + m_Size.Width / 2, m_Point.Y + m_Size.Height / 2);
			pf[3] = new PointF(m_Point.X - m_Size.Width / 2, m_Point.Y + m_Size.Height / 2);
			// Rotation is skipped only for an angle of exactly 0; 360 still goes through
			// DrawingPanel.GetRotatedPoint around m_Point.
			if (m_Angle != 0)
				pf = DrawingPanel.GetRotatedPoint(pf, m_Point, m_Angle);
			return new PolygonObject(pf);
		}
		/// <summary>
		/// PointObject複製Method
		/// </summary>
		/// <returns>新物件</returns>
		public PointObject Clone() {
			// The clone takes the current color and width, while Id, the highlight flag and the
			// saved originals are not carried over, so the clone starts unhighlighted with Id -1.
			PointObject p = new PointObject(m_Point, m_Angle, m_Name, m_Location, m_Shape, m_Size, m_Color, m_Width, m_Style, m_IsFill, m_Layer, m_Visible, m_Enabled);
			// These setters raise events on the new object, but nothing has subscribed to it yet,
			// and it is not highlighted, so they only store the values.
			p.Tag = m_Tag;
			p.SubLayer = m_SubLayer;
			p.Locked = m_Locked;
			// The table is cloned rather than shared, and the Info setter subscribes the clone's
			// handler to the copy; this line throws if Info was set to null.
			p.Info = m_Info.Clone();
			return p;
		}
		/// <summary>
		/// PointObject移動Method
		/// </summary>
		public void Move(float x, float y) {
			// The offset is added directly to the field, so no events fire and any highlight stays
			// on; a zero offset leaves the point untouched.
			if (x != 0 || y != 0) {
				m_Point = new PointF(m_Point.X + x, m_Point.Y + y);
			}
		}
		/// <summary>
		/// PointObject複製及移動Method
		/// </summary>
		public PointObject Copy(float x, float y) {
			// Because Clone runs first, the move affects only the copy. For example, a point at
			// (5,5) with offset (10,0) gives a copy at (15,5) and leaves this one at (5,5).
			PointObject p = Clone();
			p.Move(x, y);
			return p;
		}
		/// <summary>
		/// PointObject複製資料Method
		/// </summary>
		public void CopyData(PointObject point) {
			// Fields are copied directly without raising BeforeDataChange or DataChanged. The
			// position, Id, Visible, Enabled and highlight state of this object are kept, and a
			// null argument throws here.
			m_Name = point.Name;
			m_Angle = point.Angle;
			m_Location = point.Location;
			m_Shape = point.Shape;
			m_Size = point.Size;
			m_Color = point.Color;
			m_Width = point.Width;
			m_Style = point.Style;
			m_IsFill = point.IsFill;
			m_Layer = point.Layer;
			m_SubLayer = point.SubLayer;
			m_Tag = point.Tag;
			m_Locked = point.Locked;
			// The new table replaces m_Info through the Info setter, so changes to it raise this
			// object's DataChanged.
			Info = point.Info.Clone();
		}
		/// <summary>
		/// PointObject旋轉Method
		/// </summary>
		public PointObject Rotated(PointF center, float angle) {
			// Only the position is turned around center; the new object keeps this object's
			// m_Angle unchanged, and its Tag, SubLayer, Locked and a cloned Info are copied as in
			// Clone.
			PointF p = DrawingPanel.GetRotatedPoint(m_Point, center, angle);
			PointObject line = new PointObject(p, m_Angle, m_Name, m_Location, m_Shape, m_Size, m_Color, m_Width, m_Style, m_IsFill, m_Layer, m_Visible, m_Enabled);
			line.Tag = m_Tag;
			line.SubLayer = m_SubLayer;
			line.Locked = m_Locked;
			line.Info = m_Info.Clone();
			return line;
		}
		/// <summary>
		/// PointObject旋轉Method
		/// </summary>
		public void Rotate(PointF center, float angle) {
			// The point is moved in place around center while m_Angle stays unchanged, and no
			// events fire.
			m_Point = DrawingPanel.GetRotatedPoint(m_Point, center, angle);
		}
		/// <summary>
		/// PointObject反轉Method
		/// </summary>
		public void Invert(LineObject line) {
			float x = m_Point.X;
			float y = m_Point.Y;
			// Mirrors across the line's Start coordinate. Example: y=30 with Start.Y=10 gives 20,
			// then -20, then -10. Horizontal is checked first; if neither test holds, the point
			// keeps its coordinates.
			if (line.IsHorizontal) {
				y -= line.Start.Y;
				y = -y;
				y += line.Start.Y;
			} else if (line.IsVertical) {
				x -= line.Start.X;
				x = -x;
				x += line.Start.X;
			}
			m_Point = new PointF(x, y);
		}

		/// <summary>
		/// InfoTable資料改變事件Method
		/// </summary>
		private void m_Info_DataChanged(object sender, EventArgs e) {
			// Info changes clear the highlight and raise DataChanged like a direct setter, but
			// BeforeDataChange is not raised for them.
			if (m_HighLight)
				HighLight = false;

			if (DataChanged != null)
				DataChanged(this, EventArgs.Empty);
		}
	}
}
