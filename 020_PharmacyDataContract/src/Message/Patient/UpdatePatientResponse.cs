/*
 * Empty serializable response contract for a patient update; it declares no members.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Message.Patient
{
    [DataContract]
    public class UpdatePatientResponse
    {
    }
}
