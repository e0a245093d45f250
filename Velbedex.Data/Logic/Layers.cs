/*
 * Bit flags selecting slices along an axis, where bit i is the slice at coordinate i; West, Center
 * and East are aliases of First, Second and Third.
 */
using System;

namespace Velbedex.Data.Logic {
    [Flags, System.ComponentModel.TypeConverter(typeof(LayersConverter))]
    public enum Layers {
        None = 0,
        First = 1,
        Second = 2,
        Third = 4,
        All = First | Second | Third,
        West = First,
        Center = Second,
        East = Third
    }
}
