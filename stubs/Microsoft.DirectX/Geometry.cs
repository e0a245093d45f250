// Stand-in for Managed DirectX: colours, materials and the geometry helpers, with real math.
using System;
using System.Drawing;

namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// Channels from 0 to 1; the int constructor maps 0..255 onto that range.
    /// </summary>
    public struct ColorValue
    {
        public float Red;
        public float Green;
        public float Blue;
        public float Alpha;

        public ColorValue(float r, float g, float b, float a)
        {
            Red = r;
            Green = g;
            Blue = b;
            Alpha = a;
        }

        public ColorValue(float r, float g, float b)
            : this(r, g, b, 1)
        {
        }

        public ColorValue(int r, int g, int b, int a)
            : this(r / 255f, g / 255f, b / 255f, a / 255f)
        {
        }
    }

    public struct Material
    {
        public ColorValue AmbientColor { get; set; }
        public ColorValue DiffuseColor { get; set; }
        public ColorValue SpecularColor { get; set; }
        public ColorValue EmissiveColor { get; set; }

        /// <summary>
        /// Sets DiffuseColor from a System.Drawing.Color; the callers only set it.
        /// </summary>
        public Color Diffuse
        {
            // Write-only here, whereas Managed DirectX's Material.Diffuse can also be read.
            set { DiffuseColor = new ColorValue(value.R, value.G, value.B, value.A); }
        }
    }

    public struct IntersectInformation
    {
        public float Dist;
    }

    public static class Geometry
    {
        public static float DegreeToRadian(float degree)
        {
            return (float)(degree * Math.PI / 180);
        }

        /// <summary>
        /// Ray against triangle, both sides, hits behind the ray's start excluded (Moeller-Trumbore).
        /// </summary>
        public static bool IntersectTri(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 position, Vector3 direction, out IntersectInformation intersection)
        {
            intersection = new IntersectInformation();
            Vector3 e1 = p1 - p0, e2 = p2 - p0;
            Vector3 p = Vector3.Cross(direction, e2);
            float det = Vector3.Dot(e1, p);
            if (Math.Abs(det) < 1e-9f) { return false; }
            Vector3 t = position - p0;
            float u = Vector3.Dot(t, p) / det;
            if (u < 0 || u > 1) { return false; }
            Vector3 q = Vector3.Cross(t, e1);
            float v = Vector3.Dot(direction, q) / det;
            if (v < 0 || u + v > 1) { return false; }
            intersection.Dist = Vector3.Dot(e2, q) / det;
            return intersection.Dist >= 0;
        }
    }

    public class Font
    {
        public Font(Device device, System.Drawing.Font font)
        {
        }

        /// <summary>
        /// Draws nothing and returns 0, whereas Managed DirectX draws the text and returns its
        /// height.
        /// </summary>
        public int DrawText(object sprite, string text, int x, int y, Color color)
        {
            return 0;
        }

        public void Dispose()
        {
        }
    }
}
