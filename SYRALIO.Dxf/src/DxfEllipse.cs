/*
 * Models an ELLIPSE entity as DXF group-code/value pairs held as strings, and keeps a list of
 * them. The parameter constructor fills the center, the major-axis endpoint, the axis ratio and a
 * full 0-to-2π sweep, with Z values fixed at 0.0 and the extrusion left at 0,0,1. Center and Major
 * convert between PointF and the string fields, and parse back only when both coordinates are
 * numeric. The collection adds, indexes and removes ellipses, and rejects out-of-range removals
 * with InvalidIndexException.
 */
using System;
using System.Collections;
using System.Drawing;
using Microsoft.VisualBasic;

namespace SYRALIO
{
	/// <summary>
	/// DxfEllipse ｸﾗｽ
	/// </summary>
	public class DxfEllipse : DxfEntityBase
	{
		/// <summary>
		/// Passed as the source name in the exceptions this class throws.
		/// </summary>
		private string m_ClassName = "DxfEllipse";
		private DxfData m_AcDbEllipse = new DxfData("100", "AcDbEllipse");
		private DxfData m_CX = new DxfData("10", string.Empty);
		private DxfData m_CY = new DxfData("20", string.Empty);
		private DxfData m_CZ = new DxfData("30", string.Empty);
		private DxfData m_MX = new DxfData("11", string.Empty);
		private DxfData m_MY = new DxfData("21", string.Empty);
		private DxfData m_MZ = new DxfData("31", string.Empty);
		private DxfData m_DX = new DxfData("210", "0.0");
		private DxfData m_DY = new DxfData("220", "0.0");
		private DxfData m_DZ = new DxfData("230", "1.0");
		private DxfData m_MinorRatio = new DxfData("40", string.Empty);
		private DxfData m_StartAngle = new DxfData("41", string.Empty);
		private DxfData m_EndAngle = new DxfData("42", string.Empty);

		public DxfEllipse()
		{
		}
		/// <summary>
		/// The handle is stored as given; nothing here assigns it or checks that it is unique.
		/// </summary>
		public DxfEllipse(string handle, string layer, PointF center, 
			PointF major, float minorRatio)
		{
			// Acﾃﾞｰﾀ
			this.Handle.Data = handle;
			this.Layer.Data = layer;

			// Subclass ｸﾞﾙｰﾌﾟ
			m_CX.Data = center.X.ToString();
			m_CY.Data = center.Y.ToString();
			m_CZ.Data = "0.0";
			// Major goes into codes 11/21 unchanged, so callers pass the endpoint relative to the
			// center: a center at (10,5) with its major endpoint at (14,5) means passing (4,0).
			m_MX.Data = major.X.ToString();
			m_MY.Data = major.Y.ToString();
			m_MZ.Data = "0.0";

			// Dx, Dy, Dz は 0.0, 0.0, 1.0 を基本とする
			m_MinorRatio.Data = minorRatio.ToString();
			m_StartAngle.Data = "0.0";
			// A start of 0.0 and an end near 2π radians give a closed ellipse.
			m_EndAngle.Data = "6.2831853071796";
		}

		/// <summary>
		/// 10- 中心点 X
		/// </summary>
		public DxfData CX
		{
			set { m_CX = value; }
			get { return m_CX; }
		}

		/// <summary>
		/// 20- 中心点 Y
		/// </summary>
		public DxfData CY
		{
			set { m_CY = value; }
			get { return m_CY; }
		}

		/// <summary>
		/// 30- 中心点 Z
		/// </summary>
		public DxfData CZ
		{
			set { m_CZ = value; }
			get { return m_CZ; }
		}

		/// <summary>
		/// 11- 長軸端点: 中心に対する端点の相対座標
		/// </summary>
		public DxfData MX
		{
			set { m_MX = value; }
			get { return m_MX; }
		}
		public DxfData MY
		{
			set { m_MY = value; }
			get { return m_MY; }
		}
		public DxfData MZ
		{
			set { m_MZ = value; }
			get { return m_MZ; }
		}

		/// <summary>
		/// 中心座標
		/// </summary>
		public PointF Center
		{
			set
			{
				m_CX.Data = value.X.ToString();
				m_CY.Data = value.Y.ToString();
				m_CZ.Data = "0.0";
			}
			get
			{
				// After the parameterless constructor the fields are empty strings, which fail
				// IsNumeric, so reading Center throws until it is set.
				if (Information.IsNumeric(m_CX.Data) &&
					Information.IsNumeric(m_CY.Data))
				{
					float x = Convert.ToSingle(m_CX.Data);
					float y = Convert.ToSingle(m_CY.Data);
					return new PointF(x, y);
				}
				else
				{
					// 座標設定が無効です。
					throw new InvalidCoordinateException("座標設定が無効です。", m_ClassName);
				}
			}
		}

		/// <summary>
		/// 長軸方向の端点座標
		/// </summary>
		public PointF Major
		{
			set
			{
				// Setting Major also forces Z to 0.0, which keeps the ellipse in the XY plane.
				m_MX.Data = value.X.ToString();
				m_MY.Data = value.Y.ToString();
				m_MZ.Data = "0.0";
			}
			get
			{
				if (Information.IsNumeric(m_MX.Data) &&
					Information.IsNumeric(m_MY.Data))
				{
					float x = Convert.ToSingle(m_MX.Data);
					float y = Convert.ToSingle(m_MY.Data);
					return new PointF(x, y);
				}
				else
				{
					// 座標設定が無効です。
					throw new InvalidCoordinateException("座標設定が無効です。", m_ClassName);
				}
			}
		}

		/// <summary>
		/// 40- 短軸の比 : 短軸の半径を長軸の半径で割った値
		/// </summary>
		public DxfData MinorRatio
		{
			set { m_MinorRatio = value; }
			get { return m_MinorRatio; }
		}

		/// <summary>
		/// 41- 始角 : 楕円の始点をラジアンで与えます。
		/// Start of minor axis = X-axis / start parameter = eccentric anomaly of ellipse.
		/// </summary>
		public DxfData StartAngle
		{
			set { m_StartAngle = value; }
			get { return m_StartAngle; }
		}

		/// <summary>
		/// 42- 終角 : 楕円の終点をラジアンで与えます。
		/// Start of minor axis = X-axis / start parameter = eccentric anomaly of ellipse.
		/// </summary>
		public DxfData EndAngle
		{
			set { m_EndAngle = value; }
			get { return m_EndAngle; }
		}
	}
	/// <summary>
	/// DxfEllipseCollection ｸﾗｽ
	/// </summary>
	public class DxfEllipseCollection : System.Collections.CollectionBase
	{
		private string m_ClassName = "DxfEllipseCollection";

		public DxfEllipseCollection()
		{
		}

		/// <summary>
		/// 指定したｲﾝﾃﾞｯｸｽの楕円情報
		/// </summary>
		public DxfEllipse this[int index]
		{
			get { return (DxfEllipse)List[index]; }
			set { List[index] = value; }
		}

		/// <summary>
		/// 楕円の追加
		/// </summary>
		public void Add(DxfEllipse ellipse)
		{
			List.Add(ellipse);
		}

		/// <summary>
		/// 楕円の追加
		/// </summary>
		public void Add(string handle, string layer, PointF center, 
			PointF major, float minorRatio)
		{
			// Builds through the parameter constructor, so the same defaults apply.
			DxfEllipse ellipse = new DxfEllipse(handle,
				layer, center, major, minorRatio);
			List.Add(ellipse);
		}

		/// <summary>
		/// ｺﾚｸｼｮﾝから指定したｲﾝﾃﾞｯｸｽの楕円情報を削除
		/// </summary>
		public void Remove(int index)
		{
			// Valid indices run from 0 to Count-1; any other index, including every index on an
			// empty list, throws.
			if (0 <= index && index < Count)
			{
				List.RemoveAt(index);
			}
			else
			{
				// ｲﾝﾃﾞｯｸｽが無効です。
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
			}
		}
	}
}
