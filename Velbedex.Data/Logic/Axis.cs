/*
 * The three rotation axes, matching the x, y, z coordinate order of CubicArray and Cube.
 */
namespace Velbedex.Data.Logic {
    public enum Axis {
        X, Y, Z
    }
}
