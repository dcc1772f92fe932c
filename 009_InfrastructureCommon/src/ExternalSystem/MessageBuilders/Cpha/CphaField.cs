/*
 * Adds a typed Value to a Cpha field and lets the field convert implicitly to a string.
 */
namespace Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha
{
    public abstract class CphaField<T> : CphaField
    {
        protected CphaField(int length, int numberOfDecimal) : base(length, numberOfDecimal)
        {
        }

        public virtual T Value { get; set; }

        public static implicit operator string(CphaField<T> value)
        {
            // A null field or null Value yields an empty string, never null; otherwise
            // Value.ToString() is used.
            return value == null || value.Value == null ? string.Empty : value.Value.ToString();
        }
    }
}
