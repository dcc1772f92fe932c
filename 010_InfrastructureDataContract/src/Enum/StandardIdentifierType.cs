/*
 * Product identifier kinds stored as a short; the implicit values are Din 0, Npn 1 and Pin 2.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.StandardIdentifierType))]
    public enum StandardIdentifierType : short
    {
        Din,
        Npn,
        Pin
    }
}
