using Infrastructure.Common.Utilities;

namespace Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha
{
    /// <summary>
    /// Alphanumeric field: left-aligned, filled with spaces.
    /// </summary>
    public class CphaFieldString : CphaField<string>
    {
        public CphaFieldString(int length) : base(length, 0)
        {
        }

        public override string ToMessage()
        {
            return FixedWidthText.AlignLeft(Value, Length);
        }

        public override void SetValue(string value)
        {
            Value = value == null ? null : value.TrimEnd(' ');
        }
    }
}
