// Stand-in for Managed DirectX: Microsoft.DirectX.Matrix, row vectors as in Direct3D, so a * b
// applies a first.
using System;

namespace Microsoft.DirectX
{
    public struct Matrix
    {
        /// <summary>
        /// The elements are private here, whereas Managed DirectX exposes them as public fields M11
        /// to M44.
        /// </summary>
        private float m11, m12, m13, m14;
        private float m21, m22, m23, m24;
        private float m31, m32, m33, m34;
        private float m41, m42, m43, m44;

        private Matrix(params float[] m)
        {
            m11 = m[0]; m12 = m[1]; m13 = m[2]; m14 = m[3];
            m21 = m[4]; m22 = m[5]; m23 = m[6]; m24 = m[7];
            m31 = m[8]; m32 = m[9]; m33 = m[10]; m34 = m[11];
            m41 = m[12]; m42 = m[13]; m43 = m[14]; m44 = m[15];
        }

        internal float[] ToArray()
        {
            return new float[] { m11, m12, m13, m14, m21, m22, m23, m24, m31, m32, m33, m34, m41, m42, m43, m44 };
        }

        public static Matrix Identity
        {
            get { return Scaling(1, 1, 1); }
        }

        public static Matrix Translation(float x, float y, float z)
        {
            return new Matrix(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, x, y, z, 1);
        }

        public static Matrix Translation(Vector3 v)
        {
            return Translation(v.X, v.Y, v.Z);
        }

        public static Matrix Scaling(float x, float y, float z)
        {
            return new Matrix(x, 0, 0, 0, 0, y, 0, 0, 0, 0, z, 0, 0, 0, 0, 1);
        }

        public static Matrix RotationX(float angle)
        {
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
            return new Matrix(1, 0, 0, 0, 0, c, s, 0, 0, -s, c, 0, 0, 0, 0, 1);
        }

        public static Matrix RotationY(float angle)
        {
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
            return new Matrix(c, 0, -s, 0, 0, 1, 0, 0, s, 0, c, 0, 0, 0, 0, 1);
        }

        public static Matrix RotationZ(float angle)
        {
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
            return new Matrix(c, s, 0, 0, -s, c, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
        }

        /// <summary>
        /// Roll about Z first, then pitch about X, then yaw about Y.
        /// </summary>
        public static Matrix RotationYawPitchRoll(float yaw, float pitch, float roll)
        {
            return RotationZ(roll) * RotationX(pitch) * RotationY(yaw);
        }

        public static Matrix LookAtLH(Vector3 eye, Vector3 at, Vector3 up)
        {
            Vector3 z = Vector3.Normalize(at - eye);
            Vector3 x = Vector3.Normalize(Vector3.Cross(up, z));
            Vector3 y = Vector3.Cross(z, x);
            return new Matrix(
                x.X, y.X, z.X, 0,
                x.Y, y.Y, z.Y, 0,
                x.Z, y.Z, z.Z, 0,
                -Vector3.Dot(x, eye), -Vector3.Dot(y, eye), -Vector3.Dot(z, eye), 1);
        }

        public static Matrix PerspectiveFovLH(float fieldOfViewY, float aspectRatio, float znearPlane, float zfarPlane)
        {
            float h = 1 / (float)Math.Tan(fieldOfViewY / 2);
            float q = zfarPlane / (zfarPlane - znearPlane);
            return new Matrix(h / aspectRatio, 0, 0, 0, 0, h, 0, 0, 0, 0, q, 1, 0, 0, -q * znearPlane, 0);
        }

        /// <summary>
        /// Gauss-Jordan elimination with partial pivoting.
        /// </summary>
        internal static Matrix Invert(Matrix m)
        {
            // This method is internal here, whereas Managed DirectX offers Matrix.Invert publicly.
            float[] a = m.ToArray();
            float[] b = Identity.ToArray();
            for (int c = 0; c < 4; c++)
            {
                int pivot = c;
                for (int r = c + 1; r < 4; r++)
                {
                    if (Math.Abs(a[r * 4 + c]) > Math.Abs(a[pivot * 4 + c])) { pivot = r; }
                }
                for (int k = 0; k < 4; k++)
                {
                    float t = a[c * 4 + k]; a[c * 4 + k] = a[pivot * 4 + k]; a[pivot * 4 + k] = t;
                    t = b[c * 4 + k]; b[c * 4 + k] = b[pivot * 4 + k]; b[pivot * 4 + k] = t;
                }
                float d = a[c * 4 + c];
                for (int k = 0; k < 4; k++)
                {
                    a[c * 4 + k] /= d;
                    b[c * 4 + k] /= d;
                }
                for (int r = 0; r < 4; r++)
                {
                    float f = a[r * 4 + c];
                    if (r == c || f == 0) { continue; }
                    for (int k = 0; k < 4; k++)
                    {
                        a[r * 4 + k] -= f * a[c * 4 + k];
                        b[r * 4 + k] -= f * b[c * 4 + k];
                    }
                }
            }
            return new Matrix(b);
        }

        public static Matrix operator *(Matrix left, Matrix right)
        {
            float[] a = left.ToArray(), b = right.ToArray(), c = new float[16];
            for (int r = 0; r < 4; r++)
            {
                for (int k = 0; k < 4; k++)
                {
                    for (int i = 0; i < 4; i++) { c[r * 4 + k] += a[r * 4 + i] * b[i * 4 + k]; }
                }
            }
            return new Matrix(c);
        }
    }
}
