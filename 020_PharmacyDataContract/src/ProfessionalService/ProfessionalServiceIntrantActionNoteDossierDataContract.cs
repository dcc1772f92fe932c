/*
 * Contract with no members of its own, carrying only the base members.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ProfessionalService
{
    [DataContract]
    public class ProfessionalServiceIntrantActionNoteDossierDataContract : DataContractBase
    {
    }
}
