/*
 * Edits the upper and lower bar anchorage on the four sides of one slab, held as keys in the
 * slab's Info. Setting Object refills a shared DataTable with eight rows and the bar for each from
 * the slab section; Load shows it in the grid, a cell-button edit enables Update, and Update
 * writes the table back to Info and marks slabs as changed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;
using C1.Win.C1FlexGrid;

namespace RCD {
    /// <summary>
    /// スラブ定着：スラブ（PolygonObject）の各辺の上端筋・下端筋の定着（Info の FixNorthUpper 等、Rcd.SetSlabFix と同じ書式）を編集します。
    /// </summary>
    public class frmFixSlab : Form {
        private C1FlexGridEx fg;
        private StatusStrip sts;
        private ToolStripStatusLabel sl;
        private Button btnUpdate;
        private IContainer components = null;
        private Rcd m_Rcd = null;
        private DrawingPanel m_Dp = null;
        private PolygonObject m_Object = null;
        private DataTable m_Table = null;

        public frmFixSlab(Rcd rcd, DrawingPanel dp) {
            this.InitializeComponent();
            this.m_Rcd = rcd;
            this.m_Dp = dp;
            // Created once and reused; each Object assignment clears it before refilling.
            this.m_Table = FixTable.Create();
        }

        public PolygonObject Object {
            // The value must not be null, because its Info is read right away.
            set {
                this.m_Object = value;
                this.m_Table.Clear();
                SecSlab sec = this.m_Rcd.GetSecSlab(this.m_Object);
                string direction = this.m_Object.Info.ContainsKey("Direction") ? this.m_Object.Info["Direction"].ToString() : string.Empty;
                // 北・南辺は垂直方向、東・西辺は水平方向の筋の定着（Rcd.SetSlabFix と同じ）
                string[,] rows = new string[,] {
                    { "北", "上端筋", "FixNorthUpper", "垂直", "True" }, { "北", "下端筋", "FixNorthLower", "垂直", "False" },
                    { "南", "上端筋", "FixSouthUpper", "垂直", "True" }, { "南", "下端筋", "FixSouthLower", "垂直", "False" },
                    { "東", "上端筋", "FixEastUpper", "水平", "True" }, { "東", "下端筋", "FixEastLower", "水平", "False" },
                    { "西", "上端筋", "FixWestUpper", "水平", "True" }, { "西", "下端筋", "FixWestLower", "水平", "False" } };
                // Columns of rows are side, bar layer, Info key, bar direction and whether it is
                // the upper bar.
                for (int i = 0; i < rows.GetLength(0); i++) {
                    // No section or no bars leaves the bar empty; otherwise the first argument is
                    // true when the slab's Direction equals the row's direction, e.g. Direction 垂直
                    // asks for the north upper bar with (true, true) and the east upper bar with
                    // (false, true).
                    string bar = (sec == null || !sec.HasBar) ? string.Empty
                        : sec.GetRebar(direction == rows[i, 3], Convert.ToBoolean(rows[i, 4]), true, "柱列帯").Bar;
                    FixTable.AddRow(this.m_Table, this.m_Object.Info, rows[i, 0], rows[i, 1], rows[i, 2], bar, i);
                }
                this.Text = Application.ProductName + "：スラブ定着";
            }
        }

        private void frmFixSlab_Load(object sender, EventArgs e) {
            try {
                FixTable.Show(this.fg, this.m_Table);
            } catch (Exception exp) {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                // Handlers are attached in finally so editing and Update still work if showing the
                // table fails.
                this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
                this.fg.CellButtonClick += new RowColEventHandler(this.fg_CellButtonClick);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e) {
            try {
                FixTable.Save(this.m_Table, this.m_Object.Info);
                this.m_Dp.Refresh();
                this.m_Rcd.SlabChanged = true;
                // Stays disabled until the next accepted cell edit re-enables it.
                this.btnUpdate.Enabled = false;
            } catch (Exception exp) {
                MessageBox.Show(exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void fg_CellButtonClick(object sender, RowColEventArgs e) {
            if (FixTable.Edit(this.fg, e.Row, "スラブ", new string[] { "直線", "曲げ下げ", "折り下げ" })) this.btnUpdate.Enabled = true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFixSlab));
            this.fg = new SYRALIO.C1FlexGridEx();
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnUpdate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.sts.SuspendLayout();
            this.SuspendLayout();
            this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fg.Location = new System.Drawing.Point(5, 5);
            this.fg.Name = "fg";
            this.fg.Size = new System.Drawing.Size(485, 215);
            this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
            this.fg.TabIndex = 14;
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 259);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(494, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 15;
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Location = new System.Drawing.Point(415, 225);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(70, 25);
            this.btnUpdate.TabIndex = 104;
            this.btnUpdate.Text = "更新";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 281);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.sts);
            this.Controls.Add(this.fg);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmFixSlab";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmFixSlab_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
