/*
 * Deprecate-note response; it adds no members to DisResponseWithUndoDataContract.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisDeprecatePatientNoteResponseDataContract:DisResponseWithUndoDataContract
    {
    }
}
