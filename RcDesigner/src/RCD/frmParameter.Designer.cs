namespace RCD
{
    partial class frmParameter
    {
        private System.Windows.Forms.ContextMenuStrip ctm;
        private System.Windows.Forms.ToolStripMenuItem ctmCopy;
        private System.Windows.Forms.ToolStripMenuItem ctmSelectAll;
        private System.Windows.Forms.ToolStripMenuItem ctmPrint;
        private System.Windows.Forms.StatusStrip sts;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.Label lblPrompt;
        private SYRALIO.C1FlexGridEx fg;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParameter));
            this.ctm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.fg = new SYRALIO.C1FlexGridEx();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.ctm.SuspendLayout();
            this.sts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.SuspendLayout();
            // 
            // ctm
            // 
            this.ctm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmCopy,
            this.ctmSelectAll,
            this.ctmPrint});
            this.ctm.Name = "ctm";
            this.ctm.Size = new System.Drawing.Size(177, 70);
            // 
            // ctmCopy
            // 
            this.ctmCopy.AutoToolTip = true;
            this.ctmCopy.Image = ((System.Drawing.Image)(resources.GetObject("ctmCopy.Image")));
            this.ctmCopy.Name = "ctmCopy";
            this.ctmCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.ctmCopy.Size = new System.Drawing.Size(176, 22);
            this.ctmCopy.Text = "ｺﾋﾟｰ(&C)";
            this.ctmCopy.ToolTipText = "ｺﾋﾟｰ(Copy)";
            // 
            // ctmSelectAll
            // 
            this.ctmSelectAll.AutoToolTip = true;
            this.ctmSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("ctmSelectAll.Image")));
            this.ctmSelectAll.Name = "ctmSelectAll";
            this.ctmSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.ctmSelectAll.Size = new System.Drawing.Size(176, 22);
            this.ctmSelectAll.Text = "全て選択(&A)";
            this.ctmSelectAll.ToolTipText = "全て選択(Select All)";
            // 
            // ctmPrint
            // 
            this.ctmPrint.Image = ((System.Drawing.Image)(resources.GetObject("ctmPrint.Image")));
            this.ctmPrint.Name = "ctmPrint";
            this.ctmPrint.Size = new System.Drawing.Size(176, 22);
            this.ctmPrint.Text = "印刷(&P)";
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 429);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(634, 22);
            this.sts.TabIndex = 4;
            // 
            // sl
            // 
            this.sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            this.sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(10, 10);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(149, 12);
            this.lblPrompt.TabIndex = 3;
            this.lblPrompt.Text = "ﾊﾟﾗﾒｰﾀを設定して下さい。";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fg
            // 
            this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fg.ContextMenuStrip = this.ctm;
            this.fg.Location = new System.Drawing.Point(5, 30);
            this.fg.Name = "fg";
            this.fg.Size = new System.Drawing.Size(620, 355);
            this.fg.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(555, 395);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(480, 395);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 25);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            // 
            // frmParameter
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(634, 451);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.fg);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.sts);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmParameter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmParameter_Load);
            this.ctm.ResumeLayout(false);
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
