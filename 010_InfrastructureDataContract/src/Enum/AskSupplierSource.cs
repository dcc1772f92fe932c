/*
 * Numbers four supplier-source prompting choices 0–3, tied to its resource class. NeverAsk is 0,
 * so it is the default.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AskSupplierSource))]
    public enum AskSupplierSource
    {
        NeverAsk = 0,
        NoSupplierSet = 1,

        NoSupplierSetOrSupplierIsManufacturer = 2,
        
        SupplierIsNotDefault = 3
    }
}
