/*
 * Direction of a slice turn: a quarter turn either way or a half turn; Base, Up and Half are
 * alternative names that share those values.
 */
namespace Velbedex.Data.Logic {
    public enum Twist {
        Forward,
        Reverse,
        Opposite,
        Base = Forward,
        Up = Reverse,
        Half = Opposite
    }
}
