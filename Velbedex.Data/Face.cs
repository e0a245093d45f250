/*
 * Six faces of a piece, declared Front, Up, Right, Back, Down, Left; this is the order in which
 * Element iterates them and matches the 0 to 5 numbering FaceConverter gives.
 */
namespace Velbedex.Data {
    [System.Reflection.Obfuscation, System.ComponentModel.TypeConverter(typeof(FaceConverter))]
    public enum Face {
        Front,
        Up,
        Right,
        Back,
        Down,
        Left
    }
}
