/*
 * Importance codes 0 to 11, with no Flags attribute. AlerteAndPrivate has its own value 3, and
 * later codes count on from 4.
 */
namespace Pharmacy.DataContract.Common
{
    public enum Importance
    {
        Normal = 0,
        Alerte = 1,
        Private = 2,
        AlerteAndPrivate = 3,
        Ehr = 4,
        Imm = 5,
        Labn = 6,
        Med = 7,
        Pi = 8,
        Di = 9,
        Admin = 10,
        Admin2 = 11
    }
}
