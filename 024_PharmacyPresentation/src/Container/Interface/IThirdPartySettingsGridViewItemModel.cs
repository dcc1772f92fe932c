/*
 * Describes one row of the third-party special-considerations grid as a grid item and persistence
 * service for one ThirdPartySpecialConsiderationDataContract. The row carries change-tracking
 * flags, editable fields and a back-reference to its grid. Lookups from outside, from patient card
 * to insurance, from insurance card to patient card and from a group identifier to a group view
 * model, come from handlers attached to its three Func events.
 */
using System;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface IThirdPartySettingsGridViewItemModel : IGridViewItemModel<ThirdPartySpecialConsiderationDataContract>, IPersistenceService<ThirdPartySpecialConsiderationDataContract>
    {
        bool IsUpdated { get; set; }
        bool IsDeleted { get; set; }
        bool IsNew { get; set; }
        bool IsActive { get; set; }

        IThirdPartyGroupViewModel CurrentGroup { get; set; }
        string Code { get; set; }
        string ExceptionDrugCode { get; set; }
        DateTime? StartDate { get; set; }

        PatientCardDataContract PatientCard { get; set; }
        /// <summary>
        /// Read-only here, unlike the other identifying members, so it cannot be reassigned through
        /// this interface.
        /// </summary>
        Guid SpecialConsiderationUniqueId { get; }

        bool CannotUpdateItem { get; set; }

        void SetCurrentThirdPartySpecialConsideration(ThirdPartySpecialConsiderationDataContract thirdPartySpecialConsiderationDataContract);

        IThirdPartySettingsGridViewModel ThirdPartySettingsGridViewModel { get; set; }

        /// <summary>
        /// With several handlers attached, invoking a multicast Func yields only the last handler's
        /// result.
        /// </summary>
        event Func<PatientCardDataContract, InsuranceDataContract> InsuranceCardFromPatientCardEvent;
        event Func<Infrastructure.DataContract.DataContractBase, PatientCardDataContract> PatientCardFromInsuranceCardEvent;
        event Func<string, IThirdPartyGroupViewModel> ThirdPartyGroupIdentifierEvent;
    }
}
