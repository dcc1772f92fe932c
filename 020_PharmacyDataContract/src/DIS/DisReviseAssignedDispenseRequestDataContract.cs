/*
 * Revise-assigned-dispense request; all its members come from the destination-carrying
 * prescription request.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisReviseAssignedDispenseRequestDataContract : DisPrescriptionWithDestinationRequestDataContract
    {
    }
}
