/*
 * Shows four sliders, each limited to 0–255, as the integer properties A, R, G and B, and converts
 * them to and from a Direct3D ColorValue. Scrolling a slider, or hovering over it, shows that
 * slider's current value in a tooltip.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;

namespace Velbedex.Drawing.Controls
{
    public partial class ColorMixer : UserControl
    {
        public ColorMixer()
        {
            InitializeComponent();
        }

        private void trackBar_Scroll(object sender, EventArgs e)
        {
            var trackBar = (TrackBar)sender;
            // One handler serves all four track bars, for both Scroll and MouseHover, so the
            // tooltip always belongs to the bar that raised the event.
            toolTip1.SetToolTip(trackBar, trackBar.Value.ToString());
        }

        public int A
        {
            get { return this.trackA.Value; }
            // TrackBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, which is
            // 0..255 here.
            set { this.trackA.Value = value; }
        }

        public int R
        {
            get { return this.trackR.Value; }
            set { this.trackR.Value = value; }
        }

        public int G
        {
            get { return this.trackG.Value; }
            set { this.trackG.Value = value; }
        }

        public int B
        {
            get { return this.trackB.Value; }
            set { this.trackB.Value = value; }
        }

        public ColorValue ColorValue
        {
            get { return new ColorValue(R, G, B, A); }
            set
            {
                // Dividing by 1/255 scales a 0..1 component to 0..255. For example, 0.5 gives
                // 127.5, and Math.Round rounds half to even, giving 128. A component outside 0..1
                // leaves the slider range, and the setter throws. Any channels set before that
                // keep their new values.
                A = (int)Math.Round(value.Alpha / (1.0f/255));
                R = (int)Math.Round(value.Red / (1.0f / 255));
                G = (int)Math.Round(value.Green / (1.0f / 255));
                B = (int)Math.Round(value.Blue / (1.0f / 255));
            }
        }
    }
}
