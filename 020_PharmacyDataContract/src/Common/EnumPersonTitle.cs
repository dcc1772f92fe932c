/*
 * Courtesy titles numbered 0 to 3, linked through EnumResourceAttribute to the resource type of
 * the same name. Unknown is the default.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Common;

namespace Pharmacy.DataContract.Common
{
    [EnumResourceAttribute(typeof(Ressource.Common.EnumPersonTitle))]
    public enum EnumPersonTitle
    {
        Unknown = 0,
        Mister = 1,
        Miss = 2,
        Misses = 3
    }
}
