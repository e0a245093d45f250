/*
 * Converts a Layers value into the zero-based positions of its set bits, which are the same slice
 * indices that CubicArray uses.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Globalization;

namespace Velbedex.Data.Logic {
    class LayersConverter : TypeConverter {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            return destinationType == typeof(int[]) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object value, Type destinationType) {

            if(destinationType == typeof(int[])) {
                var list = new List<int>();
                int bits = (int)value;
                // Shifts right until no bits remain; for First | Third (5, binary 101) the result
                // is [0, 2], and None gives an empty array.
                for(int i = 0; bits != 0; bits >>= 1, i++) {
                    if((bits & 1) != 0) list.Add(i);
                }
                return list.ToArray();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
