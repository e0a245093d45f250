/*
 * Maps each colour Seal to a System.Drawing.Color for TypeDescriptor-based callers; every other
 * destination type is handled by the base TypeConverter.
 */
using System;

using System.ComponentModel;
using System.Globalization;
using System.Drawing;

namespace Velbedex.Data {
    class SealConverter : TypeConverter {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            return destinationType == typeof(Color) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object value, Type destinationType) {

            // Each colour gets opaque RGB components; Seal.None has no colour and, like any
            // undefined value, throws NotImplementedException.
            if(destinationType == typeof(Color)) {
                switch((Seal)value) {
                    case Seal.White: return Color.FromArgb(255, 255, 255);
                    case Seal.Red: return Color.FromArgb(255, 000, 000);
                    case Seal.Green: return Color.FromArgb(000, 255, 000);
                    case Seal.Blue: return Color.FromArgb(000, 000, 255);
                    case Seal.Orange: return Color.FromArgb(255, 128, 000);
                    case Seal.Yellow: return Color.FromArgb(255, 255, 000);
                    default: throw new NotImplementedException();
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
