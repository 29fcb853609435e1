namespace RCD
{
    partial class frmBeam
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBeam));
            this.ctm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmSection = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmFix = new System.Windows.Forms.ToolStripMenuItem();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.cboKind = new System.Windows.Forms.ComboBox();
            this.lblKind = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.btnCode = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.txtStb = new System.Windows.Forms.TextBox();
            this.lblStb = new System.Windows.Forms.Label();
            this.lblOffset = new System.Windows.Forms.Label();
            this.txtY = new System.Windows.Forms.TextBox();
            this.txtX = new System.Windows.Forms.TextBox();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.lblStartPlus = new System.Windows.Forms.Label();
            this.cboStart = new System.Windows.Forms.ComboBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.lblEndPlus = new System.Windows.Forms.Label();
            this.cboEnd = new System.Windows.Forms.ComboBox();
            this.lblEnd = new System.Windows.Forms.Label();
            this.cboCode = new System.Windows.Forms.ComboBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtStirrupStart = new System.Windows.Forms.TextBox();
            this.lblStirrupStart = new System.Windows.Forms.Label();
            this.txtAb = new System.Windows.Forms.TextBox();
            this.txtAr = new System.Windows.Forms.TextBox();
            this.txtAt = new System.Windows.Forms.TextBox();
            this.txtAl = new System.Windows.Forms.TextBox();
            this.lblAdd = new System.Windows.Forms.Label();
            this.ctm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.sts.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctm
            // 
            this.ctm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmSection,
            this.ctmFix});
            this.ctm.Name = "ctm";
            this.ctm.Size = new System.Drawing.Size(99, 48);
            // 
            // ctmSection
            // 
            this.ctmSection.Name = "ctmSection";
            this.ctmSection.Size = new System.Drawing.Size(98, 22);
            this.ctmSection.Text = "断面";
            // 
            // ctmFix
            // 
            this.ctmFix.Name = "ctmFix";
            this.ctmFix.Size = new System.Drawing.Size(98, 22);
            this.ctmFix.Text = "定着";
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 209);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(404, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 10;
            this.sts.Text = "statusStrip1";
            // 
            // sl
            // 
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            // 
            // cboKind
            // 
            this.cboKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKind.FormattingEnabled = true;
            this.cboKind.Items.AddRange(new object[] {
            "大梁",
            "小梁"});
            this.cboKind.Location = new System.Drawing.Point(70, 60);
            this.cboKind.Name = "cboKind";
            this.cboKind.Size = new System.Drawing.Size(60, 20);
            this.cboKind.TabIndex = 86;
            // 
            // lblKind
            // 
            this.lblKind.Location = new System.Drawing.Point(10, 60);
            this.lblKind.Name = "lblKind";
            this.lblKind.Size = new System.Drawing.Size(60, 20);
            this.lblKind.TabIndex = 85;
            this.lblKind.Text = "種別:";
            this.lblKind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLocation
            // 
            this.txtLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLocation.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLocation.Location = new System.Drawing.Point(70, 10);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.ReadOnly = true;
            this.txtLocation.Size = new System.Drawing.Size(315, 19);
            this.txtLocation.TabIndex = 84;
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(10, 10);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(60, 20);
            this.lblLocation.TabIndex = 83;
            this.lblLocation.Text = "配置:";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCode
            // 
            this.btnCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCode.Location = new System.Drawing.Point(130, 33);
            this.btnCode.Name = "btnCode";
            this.btnCode.Size = new System.Drawing.Size(25, 24);
            this.btnCode.TabIndex = 82;
            this.btnCode.Text = "…";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.Location = new System.Drawing.Point(323, 177);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(70, 25);
            this.btnUpdate.TabIndex = 81;
            this.btnUpdate.Text = "更新";
            // 
            // txtStb
            // 
            this.txtStb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStb.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtStb.Location = new System.Drawing.Point(200, 50);
            this.txtStb.Multiline = true;
            this.txtStb.Name = "txtStb";
            this.txtStb.ReadOnly = true;
            this.txtStb.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtStb.Size = new System.Drawing.Size(200, 80);
            this.txtStb.TabIndex = 80;
            // 
            // lblStb
            // 
            this.lblStb.Location = new System.Drawing.Point(195, 30);
            this.lblStb.Name = "lblStb";
            this.lblStb.Size = new System.Drawing.Size(35, 20);
            this.lblStb.TabIndex = 79;
            this.lblStb.Text = "STB:";
            this.lblStb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOffset
            // 
            this.lblOffset.BackColor = System.Drawing.Color.Transparent;
            this.lblOffset.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblOffset.Location = new System.Drawing.Point(5, 160);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(80, 20);
            this.lblOffset.TabIndex = 78;
            this.lblOffset.Text = "ｵﾌｾｯﾄ(x, y):";
            this.lblOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtY
            // 
            this.txtY.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtY.Location = new System.Drawing.Point(130, 160);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(40, 19);
            this.txtY.TabIndex = 77;
            this.txtY.Text = "0";
            this.txtY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtX
            // 
            this.txtX.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtX.Location = new System.Drawing.Point(85, 160);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(40, 19);
            this.txtX.TabIndex = 76;
            this.txtX.Text = "0";
            this.txtX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtStart
            // 
            this.txtStart.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtStart.Location = new System.Drawing.Point(155, 85);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(40, 19);
            this.txtStart.TabIndex = 74;
            this.txtStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblStartPlus
            // 
            this.lblStartPlus.Location = new System.Drawing.Point(130, 85);
            this.lblStartPlus.Name = "lblStartPlus";
            this.lblStartPlus.Size = new System.Drawing.Size(25, 20);
            this.lblStartPlus.TabIndex = 75;
            this.lblStartPlus.Text = "F＋";
            this.lblStartPlus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboStart
            // 
            this.cboStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStart.FormattingEnabled = true;
            this.cboStart.Location = new System.Drawing.Point(70, 85);
            this.cboStart.Name = "cboStart";
            this.cboStart.Size = new System.Drawing.Size(60, 20);
            this.cboStart.TabIndex = 73;
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(10, 85);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(60, 20);
            this.lblStart.TabIndex = 72;
            this.lblStart.Text = "始端ﾚﾍﾞﾙ:";
            this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEnd
            // 
            this.txtEnd.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtEnd.Location = new System.Drawing.Point(155, 110);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(40, 19);
            this.txtEnd.TabIndex = 70;
            this.txtEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblEndPlus
            // 
            this.lblEndPlus.Location = new System.Drawing.Point(130, 110);
            this.lblEndPlus.Name = "lblEndPlus";
            this.lblEndPlus.Size = new System.Drawing.Size(25, 20);
            this.lblEndPlus.TabIndex = 71;
            this.lblEndPlus.Text = "F＋";
            this.lblEndPlus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboEnd
            // 
            this.cboEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnd.FormattingEnabled = true;
            this.cboEnd.Location = new System.Drawing.Point(70, 110);
            this.cboEnd.Name = "cboEnd";
            this.cboEnd.Size = new System.Drawing.Size(60, 20);
            this.cboEnd.TabIndex = 69;
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(10, 110);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(60, 20);
            this.lblEnd.TabIndex = 68;
            this.lblEnd.Text = "終端ﾚﾍﾞﾙ:";
            this.lblEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboCode
            // 
            this.cboCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCode.FormattingEnabled = true;
            this.cboCode.Location = new System.Drawing.Point(70, 35);
            this.cboCode.Name = "cboCode";
            this.cboCode.Size = new System.Drawing.Size(60, 20);
            this.cboCode.TabIndex = 67;
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(10, 35);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(60, 20);
            this.lblCode.TabIndex = 66;
            this.lblCode.Text = "符号:";
            this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStirrupStart
            // 
            this.txtStirrupStart.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtStirrupStart.Location = new System.Drawing.Point(70, 135);
            this.txtStirrupStart.Name = "txtStirrupStart";
            this.txtStirrupStart.Size = new System.Drawing.Size(60, 19);
            this.txtStirrupStart.TabIndex = 111;
            this.txtStirrupStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblStirrupStart
            // 
            this.lblStirrupStart.Location = new System.Drawing.Point(10, 135);
            this.lblStirrupStart.Name = "lblStirrupStart";
            this.lblStirrupStart.Size = new System.Drawing.Size(60, 20);
            this.lblStirrupStart.TabIndex = 110;
            this.lblStirrupStart.Text = "肋筋始点:";
            this.lblStirrupStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAb
            // 
            this.txtAb.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAb.Location = new System.Drawing.Point(240, 180);
            this.txtAb.Name = "txtAb";
            this.txtAb.Size = new System.Drawing.Size(40, 19);
            this.txtAb.TabIndex = 116;
            this.txtAb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtAr
            // 
            this.txtAr.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAr.Location = new System.Drawing.Point(265, 160);
            this.txtAr.Name = "txtAr";
            this.txtAr.Size = new System.Drawing.Size(40, 19);
            this.txtAr.TabIndex = 115;
            this.txtAr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtAt
            // 
            this.txtAt.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAt.Location = new System.Drawing.Point(240, 140);
            this.txtAt.Name = "txtAt";
            this.txtAt.Size = new System.Drawing.Size(40, 19);
            this.txtAt.TabIndex = 114;
            this.txtAt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtAl
            // 
            this.txtAl.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAl.Location = new System.Drawing.Point(210, 160);
            this.txtAl.Name = "txtAl";
            this.txtAl.Size = new System.Drawing.Size(40, 19);
            this.txtAl.TabIndex = 113;
            this.txtAl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAdd
            // 
            this.lblAdd.Location = new System.Drawing.Point(200, 140);
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.Size = new System.Drawing.Size(40, 20);
            this.lblAdd.TabIndex = 112;
            this.lblAdd.Text = "ﾌｶｼ:";
            this.lblAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmBeam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 231);
            this.Controls.Add(this.txtAb);
            this.Controls.Add(this.txtAr);
            this.Controls.Add(this.txtAt);
            this.Controls.Add(this.txtAl);
            this.Controls.Add(this.lblAdd);
            this.Controls.Add(this.txtStirrupStart);
            this.Controls.Add(this.lblStirrupStart);
            this.Controls.Add(this.cboKind);
            this.Controls.Add(this.lblKind);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.btnCode);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.txtStb);
            this.Controls.Add(this.lblStb);
            this.Controls.Add(this.lblOffset);
            this.Controls.Add(this.txtY);
            this.Controls.Add(this.txtX);
            this.Controls.Add(this.txtStart);
            this.Controls.Add(this.lblStartPlus);
            this.Controls.Add(this.cboStart);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.txtEnd);
            this.Controls.Add(this.lblEndPlus);
            this.Controls.Add(this.cboEnd);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.cboCode);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.sts);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmBeam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmBeam_FormClosed);
            this.Load += new System.EventHandler(this.frmBeam_Load);
            this.Move += new System.EventHandler(this.frmBeam_Move);
            this.ctm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip ctm;
        private System.Windows.Forms.ToolStripMenuItem ctmFix;
        private System.Windows.Forms.ToolStripMenuItem ctmSection;
        private System.Windows.Forms.ErrorProvider err;
        private System.Windows.Forms.StatusStrip sts;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.ComboBox cboKind;
        private System.Windows.Forms.Label lblKind;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Button btnCode;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.TextBox txtStb;
        private System.Windows.Forms.Label lblStb;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.TextBox txtStart;
        private System.Windows.Forms.Label lblStartPlus;
        private System.Windows.Forms.ComboBox cboStart;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.TextBox txtEnd;
        private System.Windows.Forms.Label lblEndPlus;
        private System.Windows.Forms.ComboBox cboEnd;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.ComboBox cboCode;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.TextBox txtStirrupStart;
        private System.Windows.Forms.Label lblStirrupStart;
        private System.Windows.Forms.TextBox txtAb;
        private System.Windows.Forms.TextBox txtAr;
        private System.Windows.Forms.TextBox txtAt;
        private System.Windows.Forms.TextBox txtAl;
        private System.Windows.Forms.Label lblAdd;

    }
}
