using System;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using Velbedex.Drawing.Controls;

namespace Velbedex.Examples
{
    /// <summary>
    /// Shows a ColorMixer set from the four numbers A R G B (0..1) given on the command line, and
    /// prints its ColorValue when the form closes.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.WriteLine("usage: DrawingExample.exe A R G B");
                return;
            }
            float[] argb = Array.ConvertAll(args, s => float.Parse(s, CultureInfo.InvariantCulture));

            var mixer = new ColorMixer { Dock = DockStyle.Fill };
            mixer.ColorValue = new ColorValue(argb[1], argb[2], argb[3], argb[0]);

            var form = new Form { Text = "ColorMixer" };
            form.Controls.Add(mixer);
            form.FormClosed += (sender, e) =>
            {
                ColorValue value = mixer.ColorValue;
                Console.WriteLine("A {0} R {1} G {2} B {3}", value.Alpha, value.Red, value.Green, value.Blue);
            };
            Application.Run(form);
        }
    }
}
