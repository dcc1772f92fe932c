/*
 * Response to adding a basic observation, with no members beyond its undo-capable base.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisAddBasicObservationResponseDataContract : DisResponseWithUndoDataContract
    {
    }
}
