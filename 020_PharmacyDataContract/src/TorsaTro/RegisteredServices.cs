/*
 * Service flags; value 2 is unassigned, so ERar | Fax is 9.
 */
using System;
namespace Pharmacy.DataContract.TorsaTro
{
    [Flags]
    public enum RegisteredServices : short
    {
        ERar = 1,
        EReferal = 4,
        Fax = 8,
    }
}
