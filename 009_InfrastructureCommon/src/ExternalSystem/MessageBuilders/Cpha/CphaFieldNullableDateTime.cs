/*
 * Reads and writes an optional date in a fixed-width message, writing a missing date as zeros that
 * SetValue turns back into null.
 */
using System;
using System.Globalization;

namespace Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha
{
    public class CphaFieldNullableDateTime : CphaField<DateTime?>
    {
        public CphaFieldNullableDateTime(int length) : base(length, 0)
        {
            
        }

        public override string ToMessage()
        {
            if (!Value.HasValue)
            {
                return new string('0', Length);
            }

            // Width 8 writes yyyyMMdd and any other width writes yyMMdd, left-aligned and padded
            // with spaces to Length.
            return string.Format("{0,-" + Length + "}", Length == 8 ? Value.Value.ToString("yyyyMMdd") : Value.Value.ToString("yyMMdd"));
        }

        public override void SetValue(string value)
        {
            int temp;
            if (!int.TryParse(value, out temp) || temp == 0)
            {
                Value = null;
                return;
            }

            // Prefixing 20 lets a six-digit value share the yyyyMMdd pattern used for eight
            // digits.
            if (value.Length == 6)
            {
                value = "20" + value;
            }


            DateTime tempDateTime;
            Value = DateTime.TryParseExact(value, "yyyyMMdd", null, DateTimeStyles.None, out tempDateTime)
                ? tempDateTime
                : new DateTime(2000, 1, 1);
        }
    }
}
