using System;
using System.Globalization;
using Infrastructure.Common.Utilities;

namespace Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha
{
    /// <summary>
    /// Amount field: the digits of the amount with its decimals implied, right-aligned and filled with zeros
    /// (12.50 in a field of width 6 and 2 decimals is "001250").
    /// </summary>
    public class CphaFieldDecimal : CphaField<decimal>
    {
        public CphaFieldDecimal(int length, int numberOfDecimal) : base(length, numberOfDecimal)
        {
        }

        public override string ToMessage()
        {
            return ToDigits(Value, Length, NumberOfDecimal);
        }

        public override void SetValue(string value)
        {
            decimal? temp = FromDigits(value, NumberOfDecimal);
            Value = temp ?? 0m;
        }

        internal static string ToDigits(decimal value, int length, int numberOfDecimal)
        {
            var digits = Math.Round(value * Scale(numberOfDecimal), MidpointRounding.AwayFromZero);
            return FixedWidthText.AlignRightZero(((long)digits).ToString(CultureInfo.InvariantCulture), length);
        }

        internal static decimal? FromDigits(string value, int numberOfDecimal)
        {
            long temp;
            if (!long.TryParse((value ?? string.Empty).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out temp))
            {
                return null;
            }

            return temp / Scale(numberOfDecimal);
        }

        private static decimal Scale(int numberOfDecimal)
        {
            decimal scale = 1m;
            for (int i = 0; i < numberOfDecimal; i++)
            {
                scale *= 10m;
            }
            return scale;
        }
    }
}
