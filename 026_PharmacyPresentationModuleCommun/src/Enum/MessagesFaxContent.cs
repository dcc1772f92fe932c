/*
 * Kinds of content a fax message can carry, with display text looked up in the matching enum
 * resource through the attribute.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.Presentation.Module.Communications.Resources.Enum;
namespace Pharmacy.Presentation.Module.Communications.Enum
{
    [EnumResource(typeof(Resources.Enum.MessagesFaxContent))]
    public enum MessagesFaxContent : int
    {
        NewRx = 0,
        Transfer = 1,
        Other = 2
    }
}
