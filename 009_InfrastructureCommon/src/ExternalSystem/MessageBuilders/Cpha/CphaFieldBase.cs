namespace Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha
{
    /// <summary>
    /// One fixed-width field of a CPhA section: its width, its implied decimals, and its text in the message.
    /// </summary>
    public abstract class CphaField
    {
        protected CphaField(int length, int numberOfDecimal)
        {
            Length = length;
            NumberOfDecimal = numberOfDecimal;
        }

        /// <summary>
        /// Width of the field in the message.
        /// </summary>
        public int Length { get; private set; }

        /// <summary>
        /// Decimal places implied (not written) in the field.
        /// </summary>
        public int NumberOfDecimal { get; private set; }

        /// <summary>
        /// The field's text, exactly Length characters.
        /// </summary>
        public abstract string ToMessage();

        /// <summary>
        /// Reads the value from the field's text in the message.
        /// </summary>
        public abstract void SetValue(string value);
    }
}
