/*
 * Runs the main form in its own loop, pumping messages with DoEvents and rendering about 60 times
 * a second until the form is destroyed.
 */
using System;
using System.Diagnostics;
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
				Stopwatch watch = Stopwatch.StartNew();
				double prev = 0;
				while (form.Created)
				{
					double curr = watch.Elapsed.TotalMilliseconds;
					if (curr >= prev)
					{
						form.Render();
						// prev advances by a fixed 16.67 ms, not to curr, so after a stall Render
						// runs on each pass until prev catches up.
						prev += delta;
					}
					Application.DoEvents();
				}
			}
		}
	}
}
