/*
 * Serializable type with no members, so an instance carries no data.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxAdminServDeprescribing
    {
    }
}
