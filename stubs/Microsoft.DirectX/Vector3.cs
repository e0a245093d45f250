// Stand-in for Managed DirectX: Microsoft.DirectX.Vector3, with the real math the picking and the
// camera rest on.
using System;
using Microsoft.DirectX.Direct3D;

namespace Microsoft.DirectX
{
    public struct Vector3
    {
        public static readonly Vector3 Empty = new Vector3(0, 0, 0);

        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Transforms this point as a row vector and divides by the resulting w.
        /// </summary>
        public void TransformCoordinate(Matrix m)
        {
            float[] a = m.ToArray();
            float x = X * a[0] + Y * a[4] + Z * a[8] + a[12];
            float y = X * a[1] + Y * a[5] + Z * a[9] + a[13];
            float z = X * a[2] + Y * a[6] + Z * a[10] + a[14];
            float w = X * a[3] + Y * a[7] + Z * a[11] + a[15];
            X = x / w;
            Y = y / w;
            Z = z / w;
        }

        public static Vector3 Normalize(Vector3 v)
        {
            float length = (float)Math.Sqrt(Dot(v, v));
            return new Vector3(v.X / length, v.Y / length, v.Z / length);
        }

        /// <summary>
        /// Maps a screen point (x, y in pixels, z in MinZ..MaxZ) back into object space through the
        /// inverse of world * view * projection.
        /// </summary>
        public static Vector3 Unproject(Vector3 v, Viewport viewport, Matrix projection, Matrix view, Matrix world)
        {
            var p = new Vector3(
                (v.X - viewport.X) * 2 / viewport.Width - 1,
                1 - (v.Y - viewport.Y) * 2 / viewport.Height,
                (v.Z - viewport.MinZ) / (viewport.MaxZ - viewport.MinZ));
            p.TransformCoordinate(Matrix.Invert(world * view * projection));
            return p;
        }

        internal static float Dot(Vector3 a, Vector3 b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        internal static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static Vector3 operator -(Vector3 v)
        {
            return new Vector3(-v.X, -v.Y, -v.Z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }
    }
}
