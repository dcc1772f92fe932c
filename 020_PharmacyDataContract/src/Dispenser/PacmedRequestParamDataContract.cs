/*
 * Adds no members, so it serializes only what DispenserRequestParamDataContract carries.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Dispenser
{
    [DataContractAttribute]
    public class PacmedRequestParamDataContract
        : DispenserRequestParamDataContract
    { }
}
