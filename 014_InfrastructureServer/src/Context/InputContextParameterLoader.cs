/*
 * Fills the current thread's input context parameter with configurations and external provider
 * configurations fetched through the CDM service client resolved from the Unity container. Load
 * creates the parameter only when none is set yet. Both loaders then change that same object in
 * place, so data builds up across calls until GlobalContext clears it. Subclasses choose which
 * configurations to request by overriding GetReadConfigurationParams.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Infrastructure.Server.InputContextParameters;
using Unity;
using System;
using System.Linq;

namespace Infrastructure.Server.Context
{
    public abstract class InputContextParameterLoader : IInputContextParameterLoader
    {
        #region IInputContextParameterLoader Members

        public void Load(Guid userUniqueId)
        {
            // Creating it only when absent matters: the GlobalContext setter throws once a
            // parameter is already set on this thread, and it also rejects one whose UserUniqueId
            // is Guid.Empty unless all of its listed collections are null.
            if (GlobalContext.CurrentInputContextParameter == null)
            {
                GlobalContext.CurrentInputContextParameter = new InputContextParameter { UserUniqueId = userUniqueId };
            }
            var cdmService = GlobalContainer.Unity.Resolve<IPharmacyCdmServiceSimpleClient>();

            // The cast needs the concrete InputContextParameter; any other implementation set on
            // the thread makes it throw InvalidCastException.
            LoadConfigurations(cdmService, (InputContextParameter)GlobalContext.CurrentInputContextParameter);
            LoadExternalProviderConfigurations(cdmService, (InputContextParameter)GlobalContext.CurrentInputContextParameter);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Override this method to supply your ReadConfigurationsDataContract for this call
        /// </summary>
        protected virtual ReadConfigurationsDataContract GetReadConfigurationParams()
            => new ReadConfigurationsDataContract();

        #endregion

        #region LoadConfigurations
        
        private void LoadConfigurations(IPharmacyCdmServiceSimpleClient cdmService, InputContextParameter currentInputParameter)
        {
            var readConfigurationParams = GetReadConfigurationParams();
            // The default request is empty, so without an override no service call is made.
            if (readConfigurationParams.Count == 0)
            {
                return;
            }

            //removes the config request for already loaded records
            if (currentInputParameter.Configurations.Count > 0)
            {
                // Keeps only requested ids not yet loaded; e.g. requesting A and B with A already
                // loaded leaves just B, while requesting only A leaves nothing and returns at the
                // next check.
                readConfigurationParams = new ReadConfigurationsDataContract(readConfigurationParams
                    .Where(ctr => currentInputParameter.Configurations
                    .All(c => c.Parameter.UniqueId != ctr.UniqueId)));
            }

            if (readConfigurationParams.Count == 0)
            {
                return;
            }

            var configurations = cdmService.ReadConfigurations(readConfigurationParams);
            currentInputParameter.Configurations.AddRange(configurations);
        }

        private void LoadExternalProviderConfigurations(IPharmacyCdmServiceSimpleClient cdmService, InputContextParameter currentInputContextParameter)
        {
            // Unlike configurations, no already-loaded filter applies here; each Load appends the
            // full list the service returns.
            currentInputContextParameter.ExternalProviderConfigurations.AddRange(cdmService.ReadAllExternalProviderConfiguration());
        }
        #endregion
    }
}
