/*
 * Response to adding a patient note, with no members beyond its undo-capable base.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisAddPatientNoteResponseDataContract : DisResponseWithUndoDataContract
    {
    }
}
