/*
 * A response carrying a DIS user preference set, on top of whatever its undo-capable base response
 * holds.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisUserPreferenceResponseDataContract : DisResponseWithUndoDataContract
    {
        [DataMember]
        public DisUserPreferenceDataContract DisUserPreference { get; set; }
    }
}
