using System;
using System.Windows.Forms;

using Velbedex.Forms.Forms;

namespace Velbedex.Forms
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			using (MainForm form = new MainForm())
			{
				form.Show();

				// 60FPSなら16.666666msごとに更新
				float delta = 1000f / 60f;
				float prev = Environment.TickCount;
				while (form.Created)
				{
					float curr = Environment.TickCount;
					if (curr >= prev)
					{
						form.Render();
						prev += delta;
					}
					Application.DoEvents();
				}
			}
		}
	}
}
