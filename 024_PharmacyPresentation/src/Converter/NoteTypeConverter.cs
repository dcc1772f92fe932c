/*
 * Maps NoteType values to localized Global resource text and parses that text back, for WPF
 * bindings or through the static helpers.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Pharmacy.DataContract.Common;

namespace Pharmacy.Presentation.Converter
{
    public class NoteTypeConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing cast: a null or non-enum value throws.
            return GetLocalizeText((NoteType)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(NoteType) || targetType == typeof(string))
            {
                return GetEnumValue((string)value);
            }
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", (null != targetType ? targetType.ToString() : "null")));
        }

        /// <summary>
        /// Only the exact empty string short-circuits; a null string throws on type.Equals in
        /// GetLocalizeEnum.
        /// </summary>
        public static NoteType GetEnumValue(string type)
        {
            if (type == string.Empty) return NoteType.Undefined;
            return GetLocalizeEnum(type);
        }

        /// <summary>
        /// Undefined gives "", while values outside the enum give null.
        /// </summary>
        public static string GetLocalizeText(NoteType type)
        {
            switch (type)
            {
                case NoteType.Prescription:
                    return Resources.Global.NoteTypePrescription;
                case NoteType.Service:
                    return Resources.Global.NoteTypeService;
                case NoteType.Undefined:
                    return "";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Ordinal, case-sensitive match; any unmatched text becomes Undefined.
        /// </summary>
        public static NoteType GetLocalizeEnum(string type)
        {
            if (type.Equals(Resources.Global.NoteTypePrescription)) return NoteType.Prescription;
            if (type.Equals(Resources.Global.NoteTypeService)) return NoteType.Service;
            return NoteType.Undefined;
        }

        #endregion
    }
}
