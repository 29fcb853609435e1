using SYRALIO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace RCD
{
	public partial class frmSectionList
	{
		//ｺﾝﾎﾟｰﾈﾝﾄ ﾃﾞｻﾞｲﾅで生成されたｺｰﾄﾞ
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSectionList));
			this.sts = new System.Windows.Forms.StatusStrip();
			this.sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.mnu = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.tcbPart = new System.Windows.Forms.ToolStripComboBox();
			this.spl = new System.Windows.Forms.SplitContainer();
			this.fg = new SYRALIO.C1FlexGridEx();
			this.ctm = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctmSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.fgChild = new SYRALIO.C1FlexGridEx();
			this.dp3 = new SYRALIO.DrawingPanel();
			this.dp2 = new SYRALIO.DrawingPanel();
			this.dp1 = new SYRALIO.DrawingPanel();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.sfd = new System.Windows.Forms.SaveFileDialog();
			this.sts.SuspendLayout();
			this.mnu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spl)).BeginInit();
			this.spl.Panel1.SuspendLayout();
			this.spl.Panel2.SuspendLayout();
			this.spl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
			this.ctm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fgChild)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dp3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dp2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dp1)).BeginInit();
			this.SuspendLayout();
			// 
			// sts
			// 
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sl});
			this.sts.Location = new System.Drawing.Point(0, 589);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(784, 22);
			this.sts.SizingGrip = false;
			this.sts.TabIndex = 95;
			this.sts.Text = "statusStrip1";
			// 
			// sl
			// 
			this.sl.Name = "sl";
			this.sl.Size = new System.Drawing.Size(0, 17);
			// 
			// mnu
			// 
			this.mnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuFile,
			this.mnuEdit,
			this.tcbPart});
			this.mnu.Location = new System.Drawing.Point(0, 0);
			this.mnu.Name = "mnu";
			this.mnu.Size = new System.Drawing.Size(784, 27);
			this.mnu.TabIndex = 96;
			this.mnu.Text = "menuStrip1";
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuClose});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(57, 23);
			this.mnuFile.Text = "ﾌｧｲﾙ(&F)";
			// 
			// mnuClose
			// 
			this.mnuClose.Name = "mnuClose";
			this.mnuClose.Size = new System.Drawing.Size(119, 22);
			this.mnuClose.Text = "閉じる(&X)";
			// 
			// mnuEdit
			// 
			this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuSelectAll,
			this.mnuCopy});
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit.Size = new System.Drawing.Size(57, 23);
			this.mnuEdit.Text = "編集(&E)";
			// 
			// mnuSelectAll
			// 
			this.mnuSelectAll.Name = "mnuSelectAll";
			this.mnuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.mnuSelectAll.Size = new System.Drawing.Size(176, 22);
			this.mnuSelectAll.Text = "全て選択(&A)";
			// 
			// mnuCopy
			// 
			this.mnuCopy.Name = "mnuCopy";
			this.mnuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.mnuCopy.Size = new System.Drawing.Size(176, 22);
			this.mnuCopy.Text = "ｺﾋﾟｰ(&C)";
			// 
			// tcbPart
			// 
			this.tcbPart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcbPart.Items.AddRange(new object[] {
			"柱",
			"梁",
			"壁",
			"スラブ",
			"基礎"});
			this.tcbPart.Name = "tcbPart";
			this.tcbPart.Size = new System.Drawing.Size(121, 23);
			// 
			// spl
			// 
			this.spl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.spl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spl.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.spl.Location = new System.Drawing.Point(0, 27);
			this.spl.Name = "spl";
			// 
			// spl.Panel1
			// 
			this.spl.Panel1.Controls.Add(this.fg);
			this.spl.Panel1.Controls.Add(this.fgChild);
			// 
			// spl.Panel2
			// 
			this.spl.Panel2.Controls.Add(this.dp3);
			this.spl.Panel2.Controls.Add(this.dp2);
			this.spl.Panel2.Controls.Add(this.dp1);
			this.spl.Size = new System.Drawing.Size(784, 562);
			this.spl.SplitterDistance = 594;
			this.spl.TabIndex = 97;
			// 
			// fg
			// 
			this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
			this.fg.ContextMenuStrip = this.ctm;
			this.fg.Location = new System.Drawing.Point(5, 30);
			this.fg.Name = "fg";
			this.fg.Size = new System.Drawing.Size(584, 355);
			this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
			this.fg.TabIndex = 0;
			// 
			// ctm
			// 
			this.ctm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ctmSelectAll,
			this.ctmCopy});
			this.ctm.Name = "ctm";
			this.ctm.Size = new System.Drawing.Size(177, 48);
			// 
			// ctmSelectAll
			// 
			this.ctmSelectAll.Name = "ctmSelectAll";
			this.ctmSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.ctmSelectAll.Size = new System.Drawing.Size(176, 22);
			this.ctmSelectAll.Text = "全て選択(&A)";
			// 
			// ctmCopy
			// 
			this.ctmCopy.Name = "ctmCopy";
			this.ctmCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.ctmCopy.Size = new System.Drawing.Size(176, 22);
			this.ctmCopy.Text = "ｺﾋﾟｰ(&C)";
			// 
			// fgChild
			// 
			this.fgChild.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.fgChild.ColumnInfo = "10,1,0,0,0,-1,Columns:";
			this.fgChild.ContextMenuStrip = this.ctm;
			this.fgChild.Location = new System.Drawing.Point(5, 410);
			this.fgChild.Name = "fgChild";
			this.fgChild.Size = new System.Drawing.Size(584, 145);
			this.fgChild.StyleInfo = resources.GetString("fgChild.StyleInfo");
			this.fgChild.TabIndex = 0;
			// 
			// dp3
			// 
			this.dp3.AddGridLine = true;
			this.dp3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dp3.AreaZoom = false;
			this.dp3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dp3.BottomMargin = 0;
			this.dp3.CheckApplicationName = false;
			this.dp3.DrawingMode = SYRALIO.DrawingModeEnum.Default;
			this.dp3.GridLineColor = System.Drawing.Color.White;
			this.dp3.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.dp3.GridLineVisible = false;
			this.dp3.GridLineWidth = 1F;
			this.dp3.GridShadowColor = System.Drawing.Color.DarkGray;
			this.dp3.HighSpeedSnap = true;
			this.dp3.ImageData = null;
			this.dp3.ImageDensity = 1F;
			this.dp3.ImageOrigin = ((System.Drawing.PointF)(resources.GetObject("dp3.ImageOrigin")));
			this.dp3.ImageSize = new System.Drawing.Size(0, 0);
			this.dp3.LastDrawArcLayers = null;
			this.dp3.LastDrawCircleLayers = null;
			this.dp3.LastDrawDimensionLayers = null;
			this.dp3.LastDrawLineLayers = null;
			this.dp3.LastDrawPointLayers = null;
			this.dp3.LastDrawPolygonLayers = null;
			this.dp3.LastDrawPolylineLayers = null;
			this.dp3.LastDrawRectangleLayers = null;
			this.dp3.LastDrawStringLayers = null;
			this.dp3.LeftMargin = 0;
			this.dp3.Location = new System.Drawing.Point(0, 375);
			this.dp3.MaxUndo = 100;
			this.dp3.MaxVertex = 100;
			this.dp3.MinusXGrid = 0;
			this.dp3.MinusYGrid = 0;
			this.dp3.Mode = SYRALIO.ModeEnum.Neutral;
			this.dp3.Name = "dp3";
			this.dp3.OffsetX = 0F;
			this.dp3.OffsetY = 0F;
			this.dp3.RedoFileName = "";
			this.dp3.RightAngleOnly = false;
			this.dp3.RightMargin = 0;
			this.dp3.SelectMode = SYRALIO.SelectModeEnum.Single;
			this.dp3.Size = new System.Drawing.Size(180, 180);
			this.dp3.SnapCrossPoint = false;
			this.dp3.SnapDimensionEnd = false;
			this.dp3.SnapGuideRectangleVertex = false;
			this.dp3.SnapLineEnd = false;
			this.dp3.SnapMode = SYRALIO.SnapModeEnum.Default;
			this.dp3.SnapPointObject = false;
			this.dp3.SnapPolygonSideCrossPoint = false;
			this.dp3.SnapPolygonVertex = false;
			this.dp3.SnapRectangleVertex = false;
			this.dp3.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
			this.dp3.TabIndex = 3;
			this.dp3.TabStop = false;
			this.dp3.TopMargin = 0;
			this.dp3.TrimR = 500F;
			this.dp3.UndoFileName = "";
			this.dp3.XGrid = 20;
			this.dp3.XMax = 2000F;
			this.dp3.XPitch = 100F;
			this.dp3.YGrid = 40;
			this.dp3.YMax = 4000F;
			this.dp3.YPitch = 100F;
			// 
			// dp2
			// 
			this.dp2.AddGridLine = true;
			this.dp2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dp2.AreaZoom = false;
			this.dp2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dp2.BottomMargin = 0;
			this.dp2.CheckApplicationName = false;
			this.dp2.DrawingMode = SYRALIO.DrawingModeEnum.Default;
			this.dp2.GridLineColor = System.Drawing.Color.White;
			this.dp2.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.dp2.GridLineVisible = false;
			this.dp2.GridLineWidth = 1F;
			this.dp2.GridShadowColor = System.Drawing.Color.DarkGray;
			this.dp2.HighSpeedSnap = true;
			this.dp2.ImageData = null;
			this.dp2.ImageDensity = 1F;
			this.dp2.ImageOrigin = ((System.Drawing.PointF)(resources.GetObject("dp2.ImageOrigin")));
			this.dp2.ImageSize = new System.Drawing.Size(0, 0);
			this.dp2.LastDrawArcLayers = null;
			this.dp2.LastDrawCircleLayers = null;
			this.dp2.LastDrawDimensionLayers = null;
			this.dp2.LastDrawLineLayers = null;
			this.dp2.LastDrawPointLayers = null;
			this.dp2.LastDrawPolygonLayers = null;
			this.dp2.LastDrawPolylineLayers = null;
			this.dp2.LastDrawRectangleLayers = null;
			this.dp2.LastDrawStringLayers = null;
			this.dp2.LeftMargin = 0;
			this.dp2.Location = new System.Drawing.Point(0, 190);
			this.dp2.MaxUndo = 100;
			this.dp2.MaxVertex = 100;
			this.dp2.MinusXGrid = 0;
			this.dp2.MinusYGrid = 0;
			this.dp2.Mode = SYRALIO.ModeEnum.Neutral;
			this.dp2.Name = "dp2";
			this.dp2.OffsetX = 0F;
			this.dp2.OffsetY = 0F;
			this.dp2.RedoFileName = "";
			this.dp2.RightAngleOnly = false;
			this.dp2.RightMargin = 0;
			this.dp2.SelectMode = SYRALIO.SelectModeEnum.Single;
			this.dp2.Size = new System.Drawing.Size(180, 180);
			this.dp2.SnapCrossPoint = false;
			this.dp2.SnapDimensionEnd = false;
			this.dp2.SnapGuideRectangleVertex = false;
			this.dp2.SnapLineEnd = false;
			this.dp2.SnapMode = SYRALIO.SnapModeEnum.Default;
			this.dp2.SnapPointObject = false;
			this.dp2.SnapPolygonSideCrossPoint = false;
			this.dp2.SnapPolygonVertex = false;
			this.dp2.SnapRectangleVertex = false;
			this.dp2.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
			this.dp2.TabIndex = 2;
			this.dp2.TabStop = false;
			this.dp2.TopMargin = 0;
			this.dp2.TrimR = 500F;
			this.dp2.UndoFileName = "";
			this.dp2.XGrid = 20;
			this.dp2.XMax = 2000F;
			this.dp2.XPitch = 100F;
			this.dp2.YGrid = 40;
			this.dp2.YMax = 4000F;
			this.dp2.YPitch = 100F;
			// 
			// dp1
			// 
			this.dp1.AddGridLine = true;
			this.dp1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dp1.AreaZoom = false;
			this.dp1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dp1.BottomMargin = 0;
			this.dp1.CheckApplicationName = false;
			this.dp1.DrawingMode = SYRALIO.DrawingModeEnum.Default;
			this.dp1.GridLineColor = System.Drawing.Color.White;
			this.dp1.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.dp1.GridLineVisible = false;
			this.dp1.GridLineWidth = 1F;
			this.dp1.GridShadowColor = System.Drawing.Color.DarkGray;
			this.dp1.HighSpeedSnap = true;
			this.dp1.ImageData = null;
			this.dp1.ImageDensity = 1F;
			this.dp1.ImageOrigin = ((System.Drawing.PointF)(resources.GetObject("dp1.ImageOrigin")));
			this.dp1.ImageSize = new System.Drawing.Size(0, 0);
			this.dp1.LastDrawArcLayers = null;
			this.dp1.LastDrawCircleLayers = null;
			this.dp1.LastDrawDimensionLayers = null;
			this.dp1.LastDrawLineLayers = null;
			this.dp1.LastDrawPointLayers = null;
			this.dp1.LastDrawPolygonLayers = null;
			this.dp1.LastDrawPolylineLayers = null;
			this.dp1.LastDrawRectangleLayers = null;
			this.dp1.LastDrawStringLayers = null;
			this.dp1.LeftMargin = 0;
			this.dp1.Location = new System.Drawing.Point(0, 5);
			this.dp1.MaxUndo = 100;
			this.dp1.MaxVertex = 100;
			this.dp1.MinusXGrid = 0;
			this.dp1.MinusYGrid = 0;
			this.dp1.Mode = SYRALIO.ModeEnum.Neutral;
			this.dp1.Name = "dp1";
			this.dp1.OffsetX = 0F;
			this.dp1.OffsetY = 0F;
			this.dp1.RedoFileName = "";
			this.dp1.RightAngleOnly = false;
			this.dp1.RightMargin = 0;
			this.dp1.SelectMode = SYRALIO.SelectModeEnum.Single;
			this.dp1.Size = new System.Drawing.Size(180, 180);
			this.dp1.SnapCrossPoint = false;
			this.dp1.SnapDimensionEnd = false;
			this.dp1.SnapGuideRectangleVertex = false;
			this.dp1.SnapLineEnd = false;
			this.dp1.SnapMode = SYRALIO.SnapModeEnum.Default;
			this.dp1.SnapPointObject = false;
			this.dp1.SnapPolygonSideCrossPoint = false;
			this.dp1.SnapPolygonVertex = false;
			this.dp1.SnapRectangleVertex = false;
			this.dp1.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
			this.dp1.TabIndex = 1;
			this.dp1.TabStop = false;
			this.dp1.TopMargin = 0;
			this.dp1.TrimR = 500F;
			this.dp1.UndoFileName = "";
			this.dp1.XGrid = 20;
			this.dp1.XMax = 2000F;
			this.dp1.XPitch = 100F;
			this.dp1.YGrid = 40;
			this.dp1.YMax = 4000F;
			this.dp1.YPitch = 100F;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(265, 4);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(60, 20);
			this.btnAdd.TabIndex = 98;
			this.btnAdd.Text = "追加";
			this.btnAdd.UseVisualStyleBackColor = true;
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(325, 4);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(60, 20);
			this.btnEdit.TabIndex = 99;
			this.btnEdit.Text = "編集";
			this.btnEdit.UseVisualStyleBackColor = true;
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(385, 4);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(60, 20);
			this.btnDelete.TabIndex = 100;
			this.btnDelete.Text = "削除";
			this.btnDelete.UseVisualStyleBackColor = true;
			// 
			// frmSectionList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 611);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.spl);
			this.Controls.Add(this.sts);
			this.Controls.Add(this.mnu);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.mnu;
			this.Name = "frmSectionList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmSectionList_Load);
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			this.mnu.ResumeLayout(false);
			this.mnu.PerformLayout();
			this.spl.Panel1.ResumeLayout(false);
			this.spl.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spl)).EndInit();
			this.spl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
			this.ctm.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fgChild)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dp3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dp2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dp1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
