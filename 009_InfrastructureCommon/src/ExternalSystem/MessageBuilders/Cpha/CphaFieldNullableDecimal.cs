namespace Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha
{
    /// <summary>
    /// Amount field that may be left unset: an unset amount travels as spaces.
    /// </summary>
    public class CphaFieldNullableDecimal : CphaField<decimal?>
    {
        public CphaFieldNullableDecimal(int length, int numberOfDecimal) : base(length, numberOfDecimal)
        {
        }

        public override string ToMessage()
        {
            return Value.HasValue
                ? CphaFieldDecimal.ToDigits(Value.Value, Length, NumberOfDecimal)
                : new string(' ', Length);
        }

        public override void SetValue(string value)
        {
            Value = CphaFieldDecimal.FromDigits(value, NumberOfDecimal);
        }
    }
}
