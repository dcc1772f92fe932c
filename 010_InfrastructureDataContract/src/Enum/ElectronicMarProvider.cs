/*
 * Electronic Mar providers, with Undefined as the zero default and two providers numbered 1 and 2.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.ElectronicMarProvider))]
    public enum ElectronicMarProvider
    {
        Undefined = 0,
        xPill = 1,
        DoMedicX = 2
    }
}
