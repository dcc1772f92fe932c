/*
 * Pairs a button text with a flag telling whether its condition holds.
 */
namespace Infrastructure.DataContract.Common
{
    public class ConditionalButtonTextDataContract
    {
        public StringDataContract Text { get; set; }
        public bool IsConditionFilled { get; set; }
    }
}
