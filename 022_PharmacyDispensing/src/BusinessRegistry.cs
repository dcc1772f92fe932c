/*
 * Declares Unity type mappings for the Pacmed and SynMed messaging components through the
 * UnityConfiguration registry base class, so any container that applies this registry resolves
 * each listed interface to its concrete class.
 */
using Pharmacy.Dispensing.Pacmed;
using Pharmacy.Dispensing.Pacmed.Builders;
using Pharmacy.Dispensing.SynMed;
using Pharmacy.Dispensing.SynMed.Builders;
using UnityConfiguration;

namespace Pharmacy.Dispensing
{
    public class BusinessRegistry : UnityRegistry
    {
        public BusinessRegistry()
        {
            // The interception extension is added first so that interception policies can apply to
            // the types registered below.
            AddExtension<global::Microsoft.Practices.Unity.InterceptionExtension.Interception>();
            Register<IPacmedMessageValidator, PacmedMessageValidator>();
            Register<IPacmedMessenger, PacmedMessenger>();
            Register<IPacmedRequestBuilder, PacmedRequestBuilder>();
            Register<IPacmedLegacyRequestBuilder, PacmedLegacyRequestBuilder>();
            Register<IPacmedLegacyMessenger, PacmedLegacyMessenger>();

            Register<ISynMedMessageValidator, SynMedMessageValidator>();
            Register<ISynMedMessenger, SynMedMessenger>();
            Register<ISynMedRequestBuilder, SynMedRequestBuilder>();
            Register<ISynMedLegacyRequestBuilder, SynMedLegacyRequestBuilder>();
        }
    }
}
