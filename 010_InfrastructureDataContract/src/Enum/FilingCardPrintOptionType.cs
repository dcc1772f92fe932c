using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Values are implicit, counted from 0, so AutomaticWithPreview is the default and the order
    /// fixes the numbers.
    /// </summary>
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.FilingCardPrintOptionType))]
    public enum FilingCardPrintOptionType
    {
        /// <summary>
        /// Generate the card when an Rx is signed off and prompt to print
        /// </summary>
        AutomaticWithPreview,

        /// <summary>
        /// Generate the card when an Rx is signed off and print directly (no preview)
        /// </summary>
        AutomaticPrintDirectly,

        /// <summary>
        /// Generate the card on demand but prompt to print
        /// </summary>
        OnDemandWithPreview,

        /// <summary>
        /// Generate the card on demand but print directly (no preview)
        /// </summary>
        OnDemandPrintDirectly,

        /// <summary>
        /// Never generate the card
        /// </summary>
        Never
    }
}
