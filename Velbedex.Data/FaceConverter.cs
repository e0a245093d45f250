/*
 * Lets TypeDescriptor-based code turn a Face into an integer from 0 to 5 in declaration order;
 * every other conversion goes to the base TypeConverter.
 */
using System;

using System.ComponentModel;
using System.Globalization;

namespace Velbedex.Data {
    class FaceConverter : TypeConverter {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            return destinationType == typeof(int) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object value, Type destinationType) {

            // The cast requires value to be a Face, and an undefined Face value throws
            // NotImplementedException.
            if(destinationType == typeof(int)) {
                switch((Face)value) {
                    case Face.Front: return 0;
                    case Face.Up: return 1;
                    case Face.Right: return 2;
                    case Face.Back: return 3;
                    case Face.Down: return 4;
                    case Face.Left: return 5;
                    default: throw new NotImplementedException();
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
