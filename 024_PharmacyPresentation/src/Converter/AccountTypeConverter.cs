using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Converts account types to localized labels and back.
    /// </summary>
    public class AccountTypeConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetLocalizeText((AccountType)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(AccountType) || targetType == typeof(string))
            {
                return GetLocalizeEnum((string)value);
            }
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", (null != targetType ? targetType.ToString() : "null")));
        }

        public static string GetLocalizeText(AccountType type)
        {
            switch (type)
            {
                case AccountType.Personal:
                    return Resources.Global.AccountTypePersonal;
                default:
                    // Values outside the enum have no label.
                    return null;
            }
        }

        /// <summary>
        /// Exact, case-sensitive label match; unmatched text gives the first value.
        /// </summary>
        public static AccountType GetLocalizeEnum(string type)
        {
            if (type.Equals(Resources.Global.AccountTypePersonal)) return AccountType.Personal;
            return default(AccountType);
        }

        #endregion
    }
}
