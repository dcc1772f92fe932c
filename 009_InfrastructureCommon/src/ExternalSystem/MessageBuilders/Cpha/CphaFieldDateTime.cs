using System;
using System.Globalization;

namespace Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha
{
    /// <summary>
    /// Date field of fixed width; a width of 8 means a four-digit year while any other width means two.
    /// A date never set travels as all zeros, and text that is not a date reads back as a date never set.
    /// </summary>
    public class CphaFieldDateTime : CphaField<DateTime>
    {
        public CphaFieldDateTime(int length) : base(length, 0)
        {
        }

        public override string ToMessage()
        {
            if (Value == default(DateTime))
            {
                return new string('0', Length);
            }

            return string.Format("{0,-" + Length + "}", Length == 8 ? Value.ToString("yyyyMMdd") : Value.ToString("yyMMdd"));
        }

        public override void SetValue(string value)
        {
            value = (value ?? string.Empty).Trim();
            if (value.Length == 6)
            {
                // A six-digit date falls in the 2000s, as in the nullable date field.
                value = "20" + value;
            }

            DateTime tempDateTime;
            Value = DateTime.TryParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out tempDateTime)
                ? tempDateTime
                : default(DateTime);
        }
    }
}
