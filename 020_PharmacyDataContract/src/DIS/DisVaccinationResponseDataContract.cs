/*
 * Vaccination response that adds nothing to its undo-capable base response.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisVaccinationResponseDataContract : DisResponseWithUndoDataContract
    {
    }
}
