using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Converts consent override reasons to localized labels and back.
    /// </summary>
    public class ConsentOverrideReasonConverter : IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetLocalizeText((ConsentOverrideReason)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(ConsentOverrideReason) || targetType == typeof(string))
            {
                return GetLocalizeEnum((string)value);
            }
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", (null != targetType ? targetType.ToString() : "null")));
        }

        public static string GetLocalizeText(ConsentOverrideReason type)
        {
            switch (type)
            {
                case ConsentOverrideReason.Emergency:
                    return Resources.Global.ConsentEmergency;
                case ConsentOverrideReason.ProfessionalJudgment:
                    return Resources.Global.ConsentProfessionalJudgment;
                default:
                    // Values outside the enum have no label.
                    return null;
            }
        }

        /// <summary>
        /// Exact, case-sensitive label match; unmatched text gives the first value.
        /// </summary>
        public static ConsentOverrideReason GetLocalizeEnum(string type)
        {
            if (type.Equals(Resources.Global.ConsentEmergency)) return ConsentOverrideReason.Emergency;
            if (type.Equals(Resources.Global.ConsentProfessionalJudgment)) return ConsentOverrideReason.ProfessionalJudgment;
            return default(ConsentOverrideReason);
        }

        #endregion
    }
}
