/*
 * Lets XAML and other TypeConverter users turn strings into KeyTip values through KeyTip.Parse,
 * and back into strings through KeyTip.ToString. Other source and destination types fall back to
 * the base TypeConverter behaviour.
 */
using System;
using System.Globalization;
using System.ComponentModel;

namespace Infrastructure.WPF.KeyTips {
    public class StringToKeyTipConverter : TypeConverter {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string)) {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(string)) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            // Any parse failure is rethrown as a plain Exception that names the input and its type
            // and keeps the original as InnerException.
            if (!(value is string)) return base.ConvertFrom(context, culture, value);
            try {
                return KeyTip.Parse(value as string);
            } catch (Exception e) {
                throw new Exception(string.Format("Cannot convert '{0}' ({1}) because {2}", value, value.GetType(), e.Message), e);
            }
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            // A null destination type is rejected before any conversion is tried.
            if (destinationType == null) {
                throw new ArgumentNullException("destinationType");
            }

            var keyTip = value as KeyTip;
            if (keyTip != null) {
                // Only a KeyTip going to string uses ToString here; other values and destinations
                // go to the base class.
                if (CanConvertTo(context, destinationType)) {
                    return keyTip.ToString();
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
