/*
 * Contract for clinical items that expose a settable PersonRelationCode string.
 */
namespace Pharmacy.DataContract.DIS
{
    public interface IDisClinicalInformationDataContract
    {
        string PersonRelationCode { get; set; }
    }
}
