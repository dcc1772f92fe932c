using System.Globalization;
using Infrastructure.Common.Utilities;

namespace Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha
{
    /// <summary>
    /// Numeric field: right-aligned, filled with zeros.
    /// </summary>
    public class CphaFieldInt : CphaField<int>
    {
        public CphaFieldInt(int length) : base(length, 0)
        {
        }

        public override string ToMessage()
        {
            return FixedWidthText.AlignRightZero(Value.ToString(CultureInfo.InvariantCulture), Length);
        }

        public override void SetValue(string value)
        {
            int temp;
            Value = int.TryParse((value ?? string.Empty).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out temp) ? temp : 0;
        }
    }
}
