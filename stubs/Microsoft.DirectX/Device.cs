// Stand-in for Managed DirectX: the Direct3D device and its state. It renders nothing; it keeps what
// the callers set so that they can read it back.
using System;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
    public enum DeviceType { Hardware }

    [Flags]
    public enum CreateFlags { HardwareVertexProcessing = 0x40 }

    public enum SwapEffect { Discard = 1 }

    public enum DepthFormat { D16 = 80 }

    public enum MultiSampleType { TwoSamples = 2 }

    public enum LightType { Point = 1, Directional = 3 }

    public enum Blend { SourceAlpha = 5, InvSourceAlpha = 6 }

    public enum Cull { None = 1, CounterClockwise = 3 }

    [Flags]
    public enum ClearFlags { Target = 1, ZBuffer = 2 }

    public enum TransformType { World = 256 }

    public class PresentParameters
    {
        public bool Windowed { get; set; }
        public SwapEffect SwapEffect { get; set; }
        public bool EnableAutoDepthStencil { get; set; }
        public DepthFormat AutoDepthStencilFormat { get; set; }
        public MultiSampleType MultiSample { get; set; }
    }

    public class Light
    {
        public LightType Type { get; set; }
        public ColorValue AmbientColor { get; set; }
        public ColorValue DiffuseColor { get; set; }
        public ColorValue SpecularColor { get; set; }
        public Vector3 Direction { get; set; }
        public Vector3 Position { get; set; }
        public float Range { get; set; }
        public float Attenuation0 { get; set; }
        public float Attenuation1 { get; set; }
        public float Attenuation2 { get; set; }
        public bool Enabled { get; set; }

        public void Update()
        {
        }
    }

    public class RenderStates
    {
        public int AmbientColor { get; set; }
        public Blend SourceBlend { get; set; }
        public Blend DestinationBlend { get; set; }
        public bool AlphaBlendEnable { get; set; }
        public Cull CullMode { get; set; }
    }

    public class Transforms
    {
        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
    }

    public struct Viewport
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public float MinZ;
        public float MaxZ;
    }

    public class Device : IDisposable
    {
        private readonly Control renderWindow;
        private readonly Light[] lights = new Light[8];
        private readonly RenderStates renderState = new RenderStates();
        private readonly Transforms transform = new Transforms();

        /// <summary>
        /// Every argument except the window is ignored and nothing can fail here, whereas Managed
        /// DirectX creates a device and throws if it cannot.
        /// </summary>
        public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, PresentParameters presentationParameters)
        {
            this.renderWindow = renderWindow;
            for (int i = 0; i < lights.Length; i++) { lights[i] = new Light(); }
        }

        public bool Disposed { get; private set; }

        public Light[] Lights
        {
            get { return lights; }
        }

        public RenderStates RenderState
        {
            get { return renderState; }
        }

        public Transforms Transform
        {
            get { return transform; }
        }

        public Material Material { get; set; }

        /// <summary>
        /// The whole client area of the window that the device renders to.
        /// </summary>
        public Viewport Viewport
        {
            get
            {
                var size = renderWindow.ClientSize;
                return new Viewport { Width = size.Width, Height = size.Height, MinZ = 0, MaxZ = 1 };
            }
        }

        /// <summary>
        /// The state argument is ignored and the matrix always goes to World; Managed DirectX sets
        /// the transform that state names.
        /// </summary>
        public void SetTransform(TransformType state, Matrix matrix)
        {
            transform.World = matrix;
        }

        public void SetTexture(int stage, Texture texture)
        {
        }

        public void Clear(ClearFlags flags, System.Drawing.Color color, float zdepth, int stencil)
        {
        }

        public void BeginScene()
        {
        }

        public void EndScene()
        {
        }

        /// <summary>
        /// The body is empty, so it never throws DeviceLostException, which Managed DirectX's
        /// Present can throw.
        /// </summary>
        public void Present()
        {
        }

        /// <summary>
        /// Always reports a usable device with code 0, whereas Managed DirectX returns false with
        /// an error code while the device is lost.
        /// </summary>
        public bool CheckCooperativeLevel(out int result)
        {
            result = 0;
            return true;
        }

        public void Reset(PresentParameters presentationParameters)
        {
        }

        public void Dispose()
        {
            Disposed = true;
        }
    }

    public class DirectXException : Exception
    {
        public DirectXException(string message)
            : base(message)
        {
        }
    }

    public class DeviceLostException : DirectXException
    {
        public DeviceLostException()
            : base("the device is lost.")
        {
        }
    }
}
