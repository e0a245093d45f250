/*
 * Abstract WinForms control that owns a Direct3D device drawing into its own window, plus a
 * Camera. Subclasses draw in RenderModels. Call Setup once the control is ready; it sets up the
 * lights, blending and the text font. Then call Render for each frame. Render writes the camera
 * into the view, projection and lights, clears, draws, presents and recovers from device loss.
 * Intersect relies on the view and projection that the last Render left on the device.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Velbedex.Drawing.Graphics
{
    /// <summary>
    /// Docking Ask makes the designer offer docking when the control is placed; DesignTimeVisible
    /// false keeps it out of the designer's component list.
    /// </summary>
    [Docking(DockingBehavior.Ask)]
    [DesignTimeVisible(false)]
    public abstract class Scene : Control
    {
        readonly PresentParameters presentParameters;
        protected readonly Device device;
        protected readonly Camera camera;

        private Microsoft.DirectX.Direct3D.Font font;

        protected abstract void RenderModels();

        public Scene()
        {
            presentParameters = new PresentParameters();
            presentParameters.Windowed = true;
            presentParameters.SwapEffect = SwapEffect.Discard;
            presentParameters.EnableAutoDepthStencil = true;
            presentParameters.AutoDepthStencilFormat = DepthFormat.D16;
            presentParameters.MultiSample = MultiSampleType.TwoSamples;

            // The device is created in the constructor, on adapter 0, using this control's window,
            // with hardware vertex processing.
            device = new Device(0, DeviceType.Hardware, this, CreateFlags.HardwareVertexProcessing, presentParameters);

            // Default eye sits 6.9 from the origin, raised by tilt 30 (height 3.45) and swung by
            // pan -30.
            camera = new Camera(6.9f, -30, 30);
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 100); }
        }

        [Browsable(false)]
        public Camera Camera
        {
            get { return camera; }
        }

        /// <summary>
        /// The font and device are released whatever the disposing flag is. The Disposed check
        /// keeps an already released device from being disposed again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (font != null)
            {
                font.Dispose();
            }
            if (!device.Disposed)
            {
                device.Dispose();
            }
            base.Dispose(disposing);
        }

        public void Setup()
        {
            device.RenderState.AmbientColor = 0;
            device.Lights[0].Type = LightType.Directional;
            device.Lights[0].AmbientColor = new ColorValue(0.1f, 0.1f, 0.1f);
            device.Lights[0].DiffuseColor = new ColorValue(0.7f, 0.7f, 0.7f);
            device.Lights[0].SpecularColor = new ColorValue(0.2f, 0.2f, 0.2f);
            // Points from the camera toward the world origin, which is the focus only while Focus
            // is at the origin.
            device.Lights[0].Direction = Vector3.Normalize(-camera.Position);
            device.Lights[0].Enabled = true;
            device.Lights[0].Update();

            device.Lights[1].Type = LightType.Point;
            // Constant attenuation 1 with no linear or quadratic term, so the point light has
            // equal strength everywhere within its range.
            device.Lights[1].Attenuation0 = 1.0f;
            device.Lights[1].Attenuation1 = 0.0f;
            device.Lights[1].Attenuation2 = 0.0f;
            device.Lights[1].AmbientColor = new ColorValue(0.1f, 0.1f, 0.1f);
            device.Lights[1].DiffuseColor = new ColorValue(0.6f, 0.6f, 0.6f);
            device.Lights[1].Enabled = true;
            device.Lights[1].Update();

            device.RenderState.SourceBlend = Blend.SourceAlpha;
            device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
            device.RenderState.AlphaBlendEnable = true;

            // Setup can run again; it replaces the earlier font, built from the control's current
            // Font.
            if (font != null)
            {
                font.Dispose();
            }
            font = new Microsoft.DirectX.Direct3D.Font(device, this.Font);
        }

        protected void DrawText(string text, int x, int y, System.Drawing.Color color)
        {
            // Needs the font that Setup creates, and Direct3D text drawing must happen between
            // BeginScene and EndScene, which in practice means from RenderModels.
            font.DrawText(null, text, x, y, color);
        }

        public void Render()
        {
            if (device == null)
            {
                return;
            }

            device.Transform.View = camera.ToView();

            // 45° field of view, aspect from the viewport (200×100 gives 2.0), near plane 1 and
            // far plane 100.
            device.Transform.Projection = Matrix.PerspectiveFovLH
            (
                (float)Math.PI / 4,
                (float)device.Viewport.Width / device.Viewport.Height,
                1.0f,
                100.0f
            );

            // A device Reset clears render states, so setting the blend states on every frame
            // restores them after a recovery below.
            device.RenderState.SourceBlend = Blend.SourceAlpha;
            device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
            device.RenderState.AlphaBlendEnable = true;

            device.Lights[0].Direction = Vector3.Normalize(-camera.Position);
            device.Lights[0].Enabled = true;
            device.Lights[0].Update();

            // The point light follows the eye. Its range reaches just past the focus: 6.9 × 1.2 =
            // 8.28.
            device.Lights[1].Position = camera.Position;
            device.Lights[1].Range = camera.Distance * 1.2f;
            device.Lights[1].Enabled = true;
            device.Lights[1].Update();

            // Depth is cleared to 1.0, the far plane, and the colour to the control's BackColor.
            device.Clear(ClearFlags.ZBuffer | ClearFlags.Target, BackColor, 1.0f, 0);

            device.BeginScene();
            RenderModels();
            device.EndScene();

            try
            {
                device.Present();
            }
            catch (DeviceLostException)
            {
                int result;
                // One failure code resets the device with the saved present parameters. The other
                // waits 20 ms and drops this frame. Either way, the next Render tries again. Any
                // other code is ignored.
                if (!device.CheckCooperativeLevel(out result))
                {
                    if (result == unchecked((int)0x88760869))
                    {
                        device.Reset(this.presentParameters);
                    }
                    else if (result == unchecked((int)0x88760868))
                    {
                        Thread.Sleep(20);
                    }
                }
            }
        }

        /// <summary>
        /// Converts control pixel (x, y) into a ray and tests it against one triangle. World is
        /// identity here, so the vertices must be in world space.
        /// </summary>
        protected bool Intersect
        (
            float x,
            float y,
            Vector3 v0,
            Vector3 v1,
            Vector3 v2
        )
        {
            Viewport viewport = this.device.Viewport;
            Matrix projection = this.device.Transform.Projection;
            Matrix view = this.device.Transform.View;

            // Unprojecting the same pixel at the near and far depths gives two points; their
            // normalized difference is the ray direction.
            Vector3 v = Vector3.Unproject(
                new Vector3(x, y, viewport.MinZ),
                viewport, projection, view, Matrix.Identity);
            Vector3 u = Vector3.Unproject(
                new Vector3(x, y, viewport.MaxZ),
                viewport, projection, view, Matrix.Identity);

            Vector3 vec = Vector3.Normalize(u - v);

            IntersectInformation information;
            // Only the hit matters; the distance and barycentric data in information are
            // discarded.
            if (Geometry.IntersectTri
            (
                v0,
                v1,
                v2,
                v,
                vec,
                out information
            ))
            {
                return true;
            }

            return false;
        }
    }
}
