/*
 * Explicit values tie each card field name to a fixed number from 0 to 15, so reordering the
 * members does not change any value.
 */
namespace Infrastructure.Common
{
    public enum CardFieldNameEnum
    {
        ClientId      = 0,
        GroupNumber   = 1,
        CarrierId     = 2,
        Field1        = 3,
        CardNumber    = 4,
        NAS           = 5,
        Emission      = 6,
        PersonCode    = 7,
        PlanType      = 8,
        PlanTypeValue = 9,
        ClaimNextInsurer = 10,
        PriceCode     = 11,
        EnlistmentDate = 12,
        AssociationNumber = 13,
        AlbertaHealthCareCardExpirationDate = 14,
        PersonNumber  = 15,
    }
}
