using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Controller;
using Pharmacy.DataContract.DIS;
using Pharmacy.Common.Helper;
using System;
using Pharmacy.Presentation.Helpers.Interface;

namespace Pharmacy.Presentation.Helpers
{
    /// <summary>
    /// Links a local prescriber to a provider returned by the drug registry. Controller creation is
    /// deferred until first use.
    /// </summary>
    public class DisSearchMatchHealthProfessionalHelper : IDisSearchMatchHealthProfessionalHelper
    {
        private readonly Lazy<IDisSearchMatchHealthProfessionalController> _disSearchMatchHealthProfessionalController;
        protected IDisSearchMatchHealthProfessionalController DisSearchMatchHealthProfessionalController
        {
            get
            {
                return _disSearchMatchHealthProfessionalController.Value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisSearchMatchHealthProfessionalHelper"/> class.
        /// </summary>
        public DisSearchMatchHealthProfessionalHelper(Func<IDisSearchMatchHealthProfessionalController> disSearchMatchHealthProfessionalController)
        {
            _disSearchMatchHealthProfessionalController = new Lazy<IDisSearchMatchHealthProfessionalController>(disSearchMatchHealthProfessionalController);
        }

        /// <summary>
        /// Enregistre le professionnel avec la license récupéré du DIS.
        /// </summary>
        /// <param name="prescriberUniqueId">L'id du prescripteur du walk-in pour lequel on fait la recherche des services DIS.</param>
        /// <param name="disProvider">Le prescripteur retourné par le DIS.</param>
        public void Save(Guid prescriberUniqueId, DisHealthProviderDetailDataContract disProvider)
        {
            // On veut aller lire le professionnel du thid party physician...
            var healthProfessional = this.DisSearchMatchHealthProfessionalController.ReadHealthProfessionalAndThirdParty(new HealthProfessionalThirdPartyReadCriteriaDataContract
            {
                HealthProfessionalUniqueIds = new Guid[] { prescriberUniqueId },
                ThirdPartyUniqueId = DisHelper.GetDisThirdPartyUniqueId(Infrastructure.DataContract.Enum.EnumCanadaProvince.Ontario)
            });

            // The third-party record is only created when the prescriber exists and has none yet.
            // An existing record is left unchanged, not overwritten with the registry data.
            if (healthProfessional != null && healthProfessional.HealthProfessionalThirdParty == null)
            {
                healthProfessional.HealthProfessionalThirdParty = new HealthProfessionalThirdPartyDataContract
                {
                    LastName = disProvider.LastName,
                    FirstName = disProvider.FirstName,
                    ProfessionalType = disProvider.ProfessionalTypeName,
                    ProfessionalTypeCodeSystem = disProvider.ProfessionalTypeCodeSystem,
                    ThirdPartyUniqueId = DisHelper.GetDisThirdPartyUniqueId(Infrastructure.DataContract.Enum.EnumCanadaProvince.Ontario)
                };

                // This update runs only when a new third-party record was attached above.
                this.DisSearchMatchHealthProfessionalController.UpdateHealthProfessionalAndThirdParty(healthProfessional);
            }

            // On update la license
            this.DisSearchMatchHealthProfessionalController.UpdateLicenseToCdm(prescriberUniqueId, disProvider.ProviderId);
        }

        /// <summary>
        /// Récupérer la liste des professionnels via les services DIS.
        /// </summary>
        /// <param name="disProviderDetailRequest">La requete pour recherche les professionnels.</param>
        /// <param name="disErrorMessage">Le message d'erreur retournée.</param>
        public DisHealthProviderDetailDataContract[] SearchDisHealthProfessionals(DisProviderDetailRequestDataContract disProviderDetailRequest, ref string disErrorMessage)
        {
            // The error text from the registry comes back through disErrorMessage.
            return this.DisSearchMatchHealthProfessionalController.ReadDisHealthProfessionals(disProviderDetailRequest, ref disErrorMessage);
        }

        public void ReadAllProfessionalTypes(DataContractBase param, Action<ProfessionalTypeDataContract[]> callback)
        {
            // The given param is not passed on; the controller always receives a new empty
            // DataContractBase.
            this.DisSearchMatchHealthProfessionalController.ReadAllProfessionalTypes(new DataContractBase(), callback);
        }
    }
}
