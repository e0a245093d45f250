/*
 * Keeps, for each cell of a cube, a unit that pairs the element it started with and a matrix
 * placing it in world space. It is built once from a Cube. During a twist, Multiply turns the
 * matrices of the units the rotation selects, and Rotate then passes the finished twist to the
 * unit array.
 */
namespace Velbedex.Drawing.Scenes
{
    using Microsoft.DirectX;

    using Velbedex.Data;
    using Velbedex.Data.Logic;
    using Velbedex.Data.Arrays;

    /// <summary>
    /// キューブの3次元空間配置と回転状態を管理します。
    /// </summary>
    public class Space {
        private readonly CubicArray<Unit> units;

        internal Space(Cube cube) {
            int length = cube.Size;
            this.units = new CubicArray<Unit>(length);

            for (int x = 0; x < length; x++) {
                for (int y = 0; y < length; y++) {
                    for (int z = 0; z < length; z++) {
                        Matrix matrix = GetMatrix(length, x, y, z);
                        this.units[x, y, z] = new Unit(cube[x, y, z], matrix);
                    }
                }
            }
        }

        /// <summary>
        /// The origin centres the cube at zero: size 3 gives -1, so the units sit at -1, 0 and 1,
        /// while size 2 gives -0.5, so they sit at ±0.5.
        /// </summary>
        internal static void GetUnitInfo(int length, out float width, out float origin) {
            width = 1;
            origin = -0.5F * (length - 1) * width;
        }

        public static Matrix GetMatrix(int length, int x, int y, int z) {
            float width;
            float origin;
            GetUnitInfo(length, out width, out origin);

            float px = origin + width * x;
            float py = origin + width * y;
            // z is negated, so index 0 lies at positive world Z.
            float pz = -(origin + width * z);

            return Matrix.Translation(px, py, pz);
        }


        public Unit this[int x, int y, int z] {
            get {
                return this.units[x, y, z];
            }
            set {
                this.units[x, y, z] = value;
            }
        }

        public void Rotate(Rotation args) {
            this.units.Rotate(args);
        }

        public void Multiply(Rotation args, Matrix m) {
            // In the DirectX row-vector convention, matrix * m applies m after the unit's
            // translation, turning the unit about the world origin.
            var selected = this.units.Find(args);
            foreach (Unit u in selected) {
                u.Matrix *= m;
            }
        }

        public class Unit {
            private readonly Cube.Element original;
            private Matrix matrix;

            public Unit(Cube.Element original, Matrix matrix) {
                // The unit keeps the object returned by Clone rather than the cube's own element.
                this.original = original.Clone() as Cube.Element;
                this.matrix = matrix;
            }

            public Cube.Element Original {
                get {
                    return this.original;
                }
            }

            public Matrix Matrix {
                get {
                    return this.matrix;
                }
                set {
                    this.matrix = value;
                }
            }
        }
    }
}
