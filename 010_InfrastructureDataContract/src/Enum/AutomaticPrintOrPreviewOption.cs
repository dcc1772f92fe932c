/*
 * An int-backed choice numbered 0–2. PrintAutomatically is 0, so an unset option is
 * PrintAutomatically.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AutomaticPrintOrPreviewOption))]
    public enum AutomaticPrintOrPreviewOption : int
    {
        PrintAutomatically = 0,
        PreviewAutomatically = 1,
        NeverPrintNorPreview = 2
    }
}
