/*
 * Holds the DIS credential context parameter that is passed along for DIS authentication.
 */
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.Model
{
    public class DisAuthenticationAdditionalData
    {
        public DisCredentialContextParamDataContract CredentialContextParam { get; set; }
    }
}
