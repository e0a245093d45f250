using System.Windows.Forms;

namespace Velbedex.Drawing.Controls
{
    partial class ColorMixer
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableA = new System.Windows.Forms.TableLayoutPanel();
            this.labelA = new System.Windows.Forms.Label();
            this.trackA = new System.Windows.Forms.TrackBar();
            this.tableR = new System.Windows.Forms.TableLayoutPanel();
            this.labelR = new System.Windows.Forms.Label();
            this.trackR = new System.Windows.Forms.TrackBar();
            this.tableG = new System.Windows.Forms.TableLayoutPanel();
            this.labelG = new System.Windows.Forms.Label();
            this.trackG = new System.Windows.Forms.TrackBar();
            this.tableB = new System.Windows.Forms.TableLayoutPanel();
            this.labelB = new System.Windows.Forms.Label();
            this.trackB = new System.Windows.Forms.TrackBar();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackA)).BeginInit();
            this.tableR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackR)).BeginInit();
            this.tableG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackG)).BeginInit();
            this.tableB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackB)).BeginInit();
            this.SuspendLayout();
            // 
            // tableA
            // 
            this.tableA.AutoSize = true;
            this.tableA.ColumnCount = 2;
            this.tableA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableA.Controls.Add(this.labelA, 0, 0);
            this.tableA.Controls.Add(this.trackA, 1, 0);
            this.tableA.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableA.Location = new System.Drawing.Point(0, 0);
            this.tableA.Name = "tableA";
            this.tableA.RowCount = 1;
            this.tableA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableA.Size = new System.Drawing.Size(150, 28);
            this.tableA.TabIndex = 0;
            // 
            // labelA
            // 
            this.labelA.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelA.AutoSize = true;
            this.labelA.Location = new System.Drawing.Point(3, 8);
            this.labelA.Name = "labelA";
            this.labelA.Size = new System.Drawing.Size(13, 12);
            this.labelA.TabIndex = 0;
            this.labelA.Text = "A";
            // 
            // trackA
            // 
            this.trackA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trackA.AutoSize = false;
            this.trackA.LargeChange = 16;
            this.trackA.Location = new System.Drawing.Point(22, 3);
            this.trackA.Maximum = 255;
            this.trackA.Name = "trackA";
            this.trackA.Size = new System.Drawing.Size(125, 22);
            this.trackA.TabIndex = 1;
            this.trackA.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackA.Scroll += new System.EventHandler(this.trackBar_Scroll);
            this.trackA.MouseHover += new System.EventHandler(this.trackBar_Scroll);
            // 
            // tableR
            // 
            this.tableR.AutoSize = true;
            this.tableR.ColumnCount = 2;
            this.tableR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableR.Controls.Add(this.labelR, 0, 0);
            this.tableR.Controls.Add(this.trackR, 1, 0);
            this.tableR.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableR.Location = new System.Drawing.Point(0, 28);
            this.tableR.Name = "tableR";
            this.tableR.RowCount = 1;
            this.tableR.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableR.Size = new System.Drawing.Size(150, 28);
            this.tableR.TabIndex = 1;
            // 
            // labelR
            // 
            this.labelR.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelR.AutoSize = true;
            this.labelR.Location = new System.Drawing.Point(3, 8);
            this.labelR.Name = "labelR";
            this.labelR.Size = new System.Drawing.Size(13, 12);
            this.labelR.TabIndex = 0;
            this.labelR.Text = "R";
            // 
            // trackR
            // 
            this.trackR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trackR.AutoSize = false;
            this.trackR.LargeChange = 16;
            this.trackR.Location = new System.Drawing.Point(22, 3);
            this.trackR.Maximum = 255;
            this.trackR.Name = "trackR";
            this.trackR.Size = new System.Drawing.Size(125, 22);
            this.trackR.TabIndex = 1;
            this.trackR.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackR.Scroll += new System.EventHandler(this.trackBar_Scroll);
            this.trackR.MouseHover += new System.EventHandler(this.trackBar_Scroll);
            // 
            // tableG
            // 
            this.tableG.AutoSize = true;
            this.tableG.ColumnCount = 2;
            this.tableG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableG.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableG.Controls.Add(this.labelG, 0, 0);
            this.tableG.Controls.Add(this.trackG, 1, 0);
            this.tableG.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableG.Location = new System.Drawing.Point(0, 56);
            this.tableG.Name = "tableG";
            this.tableG.RowCount = 1;
            this.tableG.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableG.Size = new System.Drawing.Size(150, 28);
            this.tableG.TabIndex = 2;
            // 
            // labelG
            // 
            this.labelG.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelG.AutoSize = true;
            this.labelG.Location = new System.Drawing.Point(3, 8);
            this.labelG.Name = "labelG";
            this.labelG.Size = new System.Drawing.Size(13, 12);
            this.labelG.TabIndex = 0;
            this.labelG.Text = "G";
            // 
            // trackG
            // 
            this.trackG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trackG.AutoSize = false;
            this.trackG.LargeChange = 16;
            this.trackG.Location = new System.Drawing.Point(22, 3);
            this.trackG.Maximum = 255;
            this.trackG.Name = "trackG";
            this.trackG.Size = new System.Drawing.Size(125, 22);
            this.trackG.TabIndex = 1;
            this.trackG.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackG.Scroll += new System.EventHandler(this.trackBar_Scroll);
            this.trackG.MouseHover += new System.EventHandler(this.trackBar_Scroll);
            // 
            // tableB
            // 
            this.tableB.AutoSize = true;
            this.tableB.ColumnCount = 2;
            this.tableB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableB.Controls.Add(this.labelB, 0, 0);
            this.tableB.Controls.Add(this.trackB, 1, 0);
            this.tableB.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableB.Location = new System.Drawing.Point(0, 84);
            this.tableB.Name = "tableB";
            this.tableB.RowCount = 1;
            this.tableB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableB.Size = new System.Drawing.Size(150, 28);
            this.tableB.TabIndex = 3;
            // 
            // labelB
            // 
            this.labelB.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelB.AutoSize = true;
            this.labelB.Location = new System.Drawing.Point(3, 8);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(13, 12);
            this.labelB.TabIndex = 0;
            this.labelB.Text = "B";
            // 
            // trackB
            // 
            this.trackB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trackB.AutoSize = false;
            this.trackB.LargeChange = 16;
            this.trackB.Location = new System.Drawing.Point(22, 3);
            this.trackB.Maximum = 255;
            this.trackB.Name = "trackB";
            this.trackB.Size = new System.Drawing.Size(125, 22);
            this.trackB.TabIndex = 1;
            this.trackB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackB.Scroll += new System.EventHandler(this.trackBar_Scroll);
            this.trackB.MouseHover += new System.EventHandler(this.trackBar_Scroll);
            // 
            // ColorMixer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableB);
            this.Controls.Add(this.tableG);
            this.Controls.Add(this.tableR);
            this.Controls.Add(this.tableA);
            this.Name = "ColorMixer";
            this.tableA.ResumeLayout(false);
            this.tableA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackA)).EndInit();
            this.tableR.ResumeLayout(false);
            this.tableR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackR)).EndInit();
            this.tableG.ResumeLayout(false);
            this.tableG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackG)).EndInit();
            this.tableB.ResumeLayout(false);
            this.tableB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TableLayoutPanel tableA;
        private Label labelA;
        private TrackBar trackA;
        private TableLayoutPanel tableR;
        private Label labelR;
        private TrackBar trackR;
        private TableLayoutPanel tableG;
        private Label labelG;
        private TrackBar trackG;
        private TableLayoutPanel tableB;
        private Label labelB;
        private TrackBar trackB;
        private ToolTip toolTip1;
    }
}
