/*
 * Dispatches on the lowercased first two characters of the first argument: /s runs the saver, /c
 * or no argument shows an options message, /p exits, and anything else shows an error. The saver
 * replaces Application.Run with its own loop, which renders at 60 frames per second and pumps
 * messages until the form closes.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

using Velbedex.ScreenSaver.Forms;

namespace Velbedex.ScreenSaver
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// 引数チェック
			if (args.Length > 0)
			{
				// パラメータ取得＆プレフィックス削除
				string param = args[0].ToLower(CultureInfo.InvariantCulture).Trim().Substring(0, 2);
				switch (param)
				{
					case "/p": /* Preview */ return;
					case "/c": /* Config  */ ShowOptions(); return;
					case "/s": /* Show    */ ShowScreenSaver(); return;
					default:
						MessageBox.Show("コマンド ライン引数が無効です :" + param, "コマンド ライン引数が無効です。", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
				}
			}
			else
			{
				ShowOptions();
			}
		}

		/// <summary>
		/// スクリーンセーバーを表示します。
		/// </summary>
		private static void ShowScreenSaver()
		{
			using (ScreenSaverForm form = new ScreenSaverForm())
			{
				form.Show();

				// 60FPSなら16.666666msごとに更新
				float delta = 1000f / 60f;
				Stopwatch watch = Stopwatch.StartNew();
				double prev = 0;
				while (form.Created)
				{
					double curr = watch.Elapsed.TotalMilliseconds;
					// prev advances by a fixed step rather than to curr, so after a stall frames
					// are rendered back to back until the schedule catches up.
					if (curr >= prev)
					{
						form.Render();
						prev += delta;
					}
					Application.DoEvents();
				}
			}
		}

		/// <summary>
		/// スクリーンセーバーのオプションを表示します。
		/// </summary>
		private static void ShowOptions()
		{
			string message = "no options in this version.";
			MessageBox.Show(message, Application.ProductName);
		}
	}
}
