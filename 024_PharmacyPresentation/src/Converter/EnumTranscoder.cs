using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Transcodes an enum value to its number and back, so that a list of the enum's items
    /// (GetItems: each a Title and the number as its Value) selects by value.
    /// </summary>
    public class EnumTranscoder : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var enumValue = value as Enum;
            return enumValue == null ? null : System.Convert.ChangeType(enumValue, enumValue.GetTypeCode());
        }

        /// <summary>
        /// No selection writes nothing back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? Binding.DoNothing : Enum.ToObject(Nullable.GetUnderlyingType(targetType) ?? targetType, value);
        }

        /// <summary>
        /// The enum's values but the excluded one, each with its localized text as Title.
        /// </summary>
        public static List<Item> GetItems(Type enumType, Enum excluded)
        {
            var transcoder = new EnumTranscoder();
            return Enum.GetValues(enumType).Cast<Enum>()
                .Where(value => !value.Equals(excluded))
                .Select(value => new Item { Title = EnumHelper.GetLocalizedText(value), Value = transcoder.Convert(value, null, null, null) })
                .ToList();
        }

        /// <summary>
        /// One value of an enum's list.
        /// </summary>
        public class Item
        {
            public string Title { get; set; }

            public object Value { get; set; }
        }
    }
}
