/*
 * Response to recording a supply event, with no members beyond its undo-capable base.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisRecordSupplyEventWsResponseDataContract : DisResponseWithUndoDataContract
    {
    }
}
