/*
 * Draws an elevation of one base line from the floor plan onto this form's own panel. Loading
 * lists the named base lines of the plan panel; each selection clears the panel, adds column, beam
 * and wall shapes as polygons, then adds crossing base lines and sizes the grid from the extent of
 * those polygons. DrawWalls is public so wall shapes can be redrawn alone for the current base
 * line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYRALIO;

namespace RCD
{
	/// <summary>
	/// 軸組図ﾌｫｰﾑ：選んだ通り芯の軸組（通り芯・柱・梁・壁）を自分の描画ﾊﾟﾈﾙ(Dp)に描きます。
	/// 形状は軸組図(Elevation)と同じ SecColumn.GetElevationPoints / SecBeam.GetSidePoints / SecWall.GetFrontPoints から得ます。
	/// </summary>
	public class frmElevation : Form
	{
		private System.ComponentModel.IContainer components = null;
		private ComboBox cboBaseLine;
		private DrawingPanel dp;
		private Rcd m_Rcd = null;
		private DrawingPanel m_Dp = null;                 // 伏図の描画ﾊﾟﾈﾙ
		private frmDesigner m_FormDesigner = null;
		/// <summary>
		/// Set by each combo selection; DrawWalls does nothing while it is still null.
		/// </summary>
		private LineObject m_BaseLine = null;             // 展開する通り芯

		public frmElevation(Rcd rcd, DrawingPanel dp, frmDesigner form)
		{
			InitializeComponent();
			m_Rcd = rcd;
			m_Dp = dp;
			m_FormDesigner = form;
		}

		/// <summary>軸組図の描画ﾊﾟﾈﾙ</summary>
		public DrawingPanel Dp
		{
			get { return dp; }
		}

		/// <summary>軸組図の選択を解除します。</summary>
		public void ClearSelectedObjects()
		{
			dp.ClearSelectedObject();
			dp.Refresh();
		}

		private void frmElevation_Load(object sender, EventArgs e)
		{
			try
			{
				this.Text = "軸組図";
				for (int i = 0; i < m_Dp.BaseLines.Count; i++)
					if (m_Dp.BaseLines[i].Name != string.Empty) cboBaseLine.Items.Add(m_Dp.BaseLines[i].Name);
				// Subscribed before index 0 is set so the first named base line is drawn on open;
				// with no named lines the panel stays empty.
				cboBaseLine.SelectedIndexChanged += new EventHandler(cboBaseLine_SelectedIndexChanged);
				if (cboBaseLine.Items.Count > 0) cboBaseLine.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void cboBaseLine_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The lookup is by the displayed name; base lines with an empty name were never
				// added to the list.
				m_BaseLine = m_Dp.BaseLines[cboBaseLine.Text];
				dp.ClearAll(false);
				bool isX = m_BaseLine.IsHorizontal;

				//柱
				foreach (PointObject column in m_Rcd.GetColumns(m_Dp, m_BaseLine))
				{
					SecColumn sc = m_Rcd.GetSecColumn(column);
					if (sc != null) AddPolygon(sc.GetElevationPoints(column, SizeF.Empty, SizeF.Empty, isX, true), column.Info, column.Layer, Color.Black);
				}
				//梁
				foreach (LineObject beam in m_Rcd.GetBeams(m_Dp, m_BaseLine, false))
				{
					SecBeam sb = m_Rcd.GetSecBeam(beam);
					if (sb != null) AddPolygon(sb.GetSidePoints(beam, isX, true), beam.Info, beam.Layer, Color.Black);
				}
				DrawWalls();

				//通り芯
				RectangleF r = GetExtent();
				foreach (LineObject cross in m_Rcd.GetCrossBaseLines(m_Dp, m_BaseLine, 1000f))
				{
					float x = isX ? cross.Sx : cross.Sy;
					// Each crossing line is drawn vertical at its position along this base line
					// (Sx when horizontal, Sy otherwise) and runs 1000 past the shapes at both
					// ends.
					LineObject line = new LineObject(new PointF(x, r.Top - 1000), new PointF(x, r.Bottom + 1000), cross.Name, Color.SkyBlue, 1, DashStyle.DashDot, "BaseLine");
					dp.BaseLines.Add(line);
				}

				//表示範囲
				int grid = (int)(Math.Max(r.Width, r.Height) / 100f) + 40;
				dp.XPitch = 100;
				dp.YPitch = 100;
				dp.XGrid = grid;
				dp.YGrid = grid;
				dp.OffsetX = r.Left - 2000;
				dp.OffsetY = r.Top - 2000;
				dp.Refresh();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// 通り芯上の壁（開口を含む）を描き直します。
		/// </summary>
		public void DrawWalls()
		{
			if (m_BaseLine == null) return;
			// Iterates backwards so RemoveAt does not skip the entry that shifts into the freed
			// index.
			for (int i = dp.Polygons.Count - 1; i >= 0; i--)
				if (dp.Polygons[i].Layer.IndexOf("Wall_") != -1) dp.Polygons.RemoveAt(i);
			bool isX = m_BaseLine.IsHorizontal;
			foreach (LineObject wall in m_Rcd.GetWalls(m_Dp, m_BaseLine, 500.0f))
			{
				SecWall sw = m_Rcd.GetSecWall(wall);
				if (sw == null) continue;
				AddPolygon(sw.GetFrontPoints(wall, isX), wall.Info, wall.Layer, Color.Gray);
				foreach (PointF[] open in sw.GetOpenPoints(wall, isX)) AddPolygon(open, wall.Info, wall.Layer, Color.Gray);
			}
		}

		/// <summary>部材の立面形状を、その部材のﾚｲﾔと符号で追加します。</summary>
		private void AddPolygon(PointF[] points, HashtableEx info, string layer, Color color)
		{
			// Fewer than three points cannot form a polygon and are dropped; a missing Code key
			// gives an empty label.
			if (points == null || points.Length < 3) return;
			string code = info.ContainsKey("Code") ? info["Code"].ToString() : string.Empty;
			dp.Polygons.Add(new PolygonObject(points, code, color, 1f, DashStyle.Solid, layer));
		}

		/// <summary>描いた形状の範囲</summary>
		private RectangleF GetExtent()
		{
			// With no polygons the loop never runs and the result is an empty rectangle at the
			// origin; first seeds all four bounds from the first polygon.
			float xmin = 0, ymin = 0, xmax = 0, ymax = 0;
			bool first = true;
			for (int i = 0; i < dp.Polygons.Count; i++)
			{
				PolygonObject p = dp.Polygons[i];
				if (first || p.Xmin < xmin) xmin = p.Xmin;
				if (first || p.Ymin < ymin) ymin = p.Ymin;
				if (first || p.Xmax > xmax) xmax = p.Xmax;
				if (first || p.Ymax > ymax) ymax = p.Ymax;
				first = false;
			}
			return RectangleF.FromLTRB(xmin, ymin, xmax, ymax);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cboBaseLine = new System.Windows.Forms.ComboBox();
			this.dp = new SYRALIO.DrawingPanel();
			((System.ComponentModel.ISupportInitialize)(this.dp)).BeginInit();
			this.SuspendLayout();
			this.cboBaseLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBaseLine.Location = new System.Drawing.Point(5, 5);
			this.cboBaseLine.Name = "cboBaseLine";
			this.cboBaseLine.Size = new System.Drawing.Size(120, 20);
			this.cboBaseLine.TabIndex = 0;
			this.dp.AddGridLine = true;
			this.dp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dp.CheckApplicationName = false;
			this.dp.GridLineVisible = false;
			this.dp.Location = new System.Drawing.Point(5, 30);
			this.dp.Name = "dp";
			this.dp.Size = new System.Drawing.Size(590, 465);
			this.dp.TabIndex = 1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 500);
			this.Controls.Add(this.dp);
			this.Controls.Add(this.cboBaseLine);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "frmElevation";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmElevation_Load);
			((System.ComponentModel.ISupportInitialize)(this.dp)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
