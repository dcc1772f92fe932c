using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PersonType))]
    public enum PersonType
    {
        Patient = 0,
        Animal = 1,
        Establishement = 2,
        /// <summary>
        /// The value 3 is not used, and Other is 4.
        /// </summary>
        Other = 4,
        Member = 5,
    }
}
