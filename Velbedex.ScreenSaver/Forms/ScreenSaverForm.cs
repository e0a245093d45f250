/*
 * Shows a borderless, full-screen cube scene that closes on any key press or on a mouse move of
 * more than 10 pixels. Render, called once per frame from outside, starts a random rotation
 * whenever none is running and pans the camera by 2.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Velbedex.Data.Logic;
using Velbedex.Drawing.Graphics;

namespace Velbedex.ScreenSaver.Forms
{
	public partial class ScreenSaverForm : Form
	{
		public ScreenSaverForm()
		{
			InitializeComponent();

			// フォームイベント等
			// ロード
			Load += (sender, e) =>
			{
				cubeScene1.BackColor = System.Drawing.Color.Black;
				cubeScene1.Camera.Distance = 10;
				cubeScene1.Setup();
				cubeScene1.Cube = new Data.Cube(3);

				// カーソル非表示
				Cursor.Hide();
			};

			// クローズ
			FormClosed += (sender, e) =>
			{
				// カーソル表示
				Cursor.Show();
			};

			// キー押下
			cubeScene1.KeyDown += (sender, e) =>
			{
				Close();
			};

			// マウス移動
			Point mouse = Point.Empty;
			cubeScene1.MouseMove += (sender, e) =>
			{
				// 初期位置設定
				if (mouse.IsEmpty)
				{
					// The first move only stores a start point, so the cursor's position when the
					// form opens never closes it.
					mouse = e.Location;
					return;
				}

				// 移動距離が閾値を超えた場合は終了
				if (Math.Abs(e.X - mouse.X) > 10 || Math.Abs(e.Y - mouse.Y) > 10)
				{
					Close();
				}
			};
		}

		public void Render()
		{
			if (!cubeScene1.IsRotating())
			{
				Random random = new Random();
				// Next(3) gives 0 to 2, so axis and twist come from the first three values of
				// their enums.
				Axis axis = (Axis)random.Next(3);
				Twist twist = (Twist)random.Next(3);
				Layers layers = Layers.None;
				if (random.Next(2) == 0) layers |= Layers.First;
				if (random.Next(2) == 0) layers |= Layers.Second;
				if (random.Next(2) == 0) layers |= Layers.Third;
				Rotation rotation = new Rotation(axis, twist, layers);
				cubeScene1.Rotate(rotation, false);
			}
			cubeScene1.Camera.Pan.Value += 2;
			cubeScene1.Render();
		}
	}
}
