using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.Module.Note.Converters
{
    /// <summary>
    /// Converts note grouping types to their localized labels and back.
    /// </summary>
    public class NoteGroupingTypeConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is NoteGroupingType type ? EnumHelper<NoteGroupingType>.GetLocalizedText(type, culture) : null;
        }

        /// <summary>
        /// Finds the grouping type whose label matches the text; unmatched text gives None.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            return System.Enum.GetValues(typeof(NoteGroupingType)).Cast<NoteGroupingType>()
                .FirstOrDefault(type => EnumHelper<NoteGroupingType>.GetLocalizedText(type, culture) == text);
        }

        #endregion
    }
}
