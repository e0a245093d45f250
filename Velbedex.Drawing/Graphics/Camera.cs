/*
 * Orbit camera around a focus point. Pan and tilt swing the eye around the focus at Distance to
 * give Position. Yaw, pitch and roll move the looked-at point and the up vector. ToView combines
 * these into a left-handed view matrix. Every angle is a nested Angle object whose reference never
 * changes, so callers adjust it through its Value.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Velbedex.Drawing.Graphics
{
    public class Camera
    {
        public Camera(Vector3 focus, float distance, float yaw, float pitch, float roll, float pan, float tilt)
        {
            this.focus = focus;
            this.distance = distance;
            // The Angle constructor stores the value without Normalize, so an initial angle
            // outside these limits stays until Value is next set. Pan spans a full 360 and wraps;
            // the others clamp.
            this.yaw = new Angle(-30, 30, yaw);
            this.pitch = new Angle(-30, 30, pitch);
            this.roll = new Angle(-30, 30, roll);
            this.pan = new Angle(-180, 180, pan);
            this.tilt = new Angle(-60, 80, tilt);
        }

        public Camera(float distance, float pan, float tilt)
            : this(Vector3.Empty, distance, 0, 0, 0, pan, tilt)
        {
        }

        /// <summary>
        /// Distance 0 puts Position exactly on Focus.
        /// </summary>
        public Camera()
            : this(Vector3.Empty, 0, 0, 0, 0, 0, 0)
        {
        }

        private Vector3 focus;

        public Vector3 Focus
        {
            get { return this.focus; }
            set { this.focus = value; }
        }

        private float distance;

        public float Distance
        {
            get { return this.distance; }
            set { this.distance = value; }
        }

        /// <summary>
        /// Readonly reference; change the angle through Yaw.Value rather than replacing the object.
        /// </summary>
        private readonly Angle yaw;

        public Angle Yaw
        {
            get { return this.yaw; }
        }

        private readonly Angle pitch;

        public Angle Pitch
        {
            get { return this.pitch; }
        }

        private readonly Angle roll;

        public Angle Roll
        {
            get { return this.roll; }
        }

        private readonly Angle pan;

        public Angle Pan
        {
            get { return this.pan; }
        }

        private readonly Angle tilt;

        public Angle Tilt
        {
            get { return this.tilt; }
        }

        public Vector3 Position
        {
            get
            {
                // 相対座標での位置
                Vector3 position = new Vector3(0, 0, -Distance);

                // 回転と焦点座標を反映した変換行列
                Matrix m = Matrix.Identity;
                // Managed DirectX multiplies row vectors, so tilt is applied first, then pan, then
                // the move to the focus. For example, with D = 6.9 and tilt 30, (0,0,-6.9) becomes
                // (0, 3.45, -5.98), which raises the eye above the focus.
                m *= Matrix.RotationX(Tilt.ToRadian());
                m *= Matrix.RotationY(Pan.ToRadian());
                m *= Matrix.Translation(Focus);

                // 実際の位置に変換
                position.TransformCoordinate(m);

                return position;
            }
        }

        public Vector3 Target
        {
            get
            {
                // 相対座標での注視対象位置
                Vector3 target = new Vector3(0, 0, Distance);

                // 回転と位置を反映した変換行列
                Matrix m = Matrix.Identity;
                // The target starts D ahead, turns by yaw, pitch and roll, then moves back by D.
                // With all three at zero it lands exactly on Focus. Pan and tilt do not enter this
                // matrix.
                m *= Matrix.RotationYawPitchRoll(Yaw.ToRadian(), Pitch.ToRadian(), Roll.ToRadian());
                m *= Matrix.Translation(new Vector3(0, 0, -Distance));
                m *= Matrix.Translation(Focus);

                // 実際の位置に変換
                target.TransformCoordinate(m);

                return target;
            }
        }

        public Vector3 UpVector
        {
            get
            {
                // 相対座標での上ベクトル
                Vector3 up = new Vector3(0, 1, 0);

                // 回転を反映した変換行列
                Matrix m = Matrix.Identity;
                // Only roll affects the up vector. There is no translation, so transforming the
                // direction as a coordinate leaves it unit length.
                m *= Matrix.RotationZ(Roll.ToRadian());

                // 実際の位置に変換
                up.TransformCoordinate(m);

                return up;
            }
        }

        public Matrix ToView()
        {
            // Left-handed, matching the PerspectiveFovLH projection that Scene.Render sets.
            return Matrix.LookAtLH(this.Position, this.Target, this.UpVector);
        }

        /// <summary>
        /// Angle in degrees with fixed limits. The Value setter keeps it within the limits, but the
        /// constructors do not.
        /// </summary>
        public class Angle
        {
            readonly float lowerLimit;
            readonly float upperLimit;
            float value;

            internal Angle(float lowerLimit, float upperLimit, float value)
            {
                this.lowerLimit = lowerLimit;
                this.upperLimit = upperLimit;
                this.value = value;
            }

            internal Angle(float lowerLimit, float upperLimit)
                : this(lowerLimit, upperLimit, 0)
            {
            }

            public float LowerLimit
            {
                get { return this.lowerLimit; }
            }

            public float UpperLimit
            {
                get { return this.upperLimit; }
            }

            public float Value
            {
                get { return this.value; }
                set { this.value = Normalize(value, lowerLimit, upperLimit); }
            }

            public float ToRadian()
            {
                return Geometry.DegreeToRadian(Value);
            }

            private static float Normalize(float value, float lower, float upper)
            {
                // If the range is under 360, the value clamps: tilt (-60..80) set to 90 becomes
                // 80. If the range is 360 or more, the value wraps by whole turns: pan (-180..180)
                // set to 190 becomes -170, and -200 becomes 160.
                if (upper - lower < 360)
                {
                    if (value < lower) { value = lower; }
                    if (value > upper) { value = upper; }
                }
                else
                {
                    while (value < lower) { value += 360; }
                    while (value > upper) { value -= 360; }
                }
                return value;
            }
        }
    }
}
