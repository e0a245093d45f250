using Velbedex.Drawing.Scenes;

namespace Velbedex.ScreenSaver.Forms
{
	partial class ScreenSaverForm
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private CubeSceneB cubeScene1;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、破棄しない場合は false を指定します。</param>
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
			this.cubeScene1 = new CubeSceneB();
			this.SuspendLayout();
			// 
			// cubeScene1
			// 
			this.cubeScene1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cubeScene1.Location = new System.Drawing.Point(0, 0);
			this.cubeScene1.Name = "cubeScene1";
			this.cubeScene1.Size = new System.Drawing.Size(300, 300);
			this.cubeScene1.TabIndex = 0;
			this.cubeScene1.Text = "cubeScene1";
			// 
			// ScreenSaverForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(300, 300);
			this.Controls.Add(this.cubeScene1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ScreenSaverForm";
			this.ShowInTaskbar = false;
			this.Text = "ScreenSaverForm";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}

		#endregion
	}
}
