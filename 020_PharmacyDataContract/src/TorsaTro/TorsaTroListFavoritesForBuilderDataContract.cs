/*
 * Adds no members, so only the base request fields are sent.
 */
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListFavoritesForBuilderDataContract : TorsaTroBaseRequestDataContract
    {
    }
}
