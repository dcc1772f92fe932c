/*
 * Data contract with no members, so it carries no data when serialized.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxAdminServDetail
    {
    }
}
