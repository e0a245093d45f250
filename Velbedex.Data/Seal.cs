/*
 * Colour on a piece face; None marks a face with no colour, and each other value is one of the six
 * face colours.
 */
using System.ComponentModel;

namespace Velbedex.Data {
    [System.Reflection.Obfuscation, TypeConverter(typeof(SealConverter))]
    public enum Seal {
        None, White, Red, Green, Blue, Orange, Yellow
    }
}
