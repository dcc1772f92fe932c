/*
 * Adapts the professional services editor by enabling private notes in the constructor. It shows
 * the DIS-excluded field and hides author date, last update and provider search. Professionals are
 * formatted as last-name-first full name followed by license. IsSaveEnabled validates the code,
 * requester, consultation dates and duration in sequence and stops at the first failure. Load
 * computes the end time for new items before delegating to the base load.
 */
using System;
using System.ComponentModel;

using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;

using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.AB
{
    #region PatientDetailProfessionalsServicesEditorViewModelAB

    [TypeConverter(typeof(ViewModelConverter<PatientDetailProfessionalsServicesEditorViewModelAB, IPatientDetailProfessionalsServicesEditorViewModel>))]
    public class PatientDetailProfessionalsServicesEditorViewModelAB : PatientDetailProfessionalsServicesEditorViewModel
    {
        #region Constructor

        public PatientDetailProfessionalsServicesEditorViewModelAB(
            IAllergySearchAutoCompleteProvider searchProvider)
            : base(searchProvider)
        {
            NoteGridViewModel.IsPrivateAvailable = true;
        }

        #endregion

        #region Properties

        public override bool IsDisExcludedVisible
        {
            get { return true; }
        }

        public override bool IsAuthorDateVisible
        {
            get { return false; }
        }

        public override bool IsLastUpdateVisible
        {
            get { return false; }
        }

        public override bool IsHealthProviderSearchVisible
        {
            get { return false; }
        }

        #endregion

        #region Methods

        protected override string HealthProfessionalToString(HealthProfessionalDataContract professional)
        {
            // A null professional gives an empty string. Otherwise the name and license are joined
            // by a single space.
            return professional != null
                       ? string.Format("{0} {1}",
                           professional.FullName(FullNameFormat.LastNameFirstName, true, false, default(EnumMiddleSecondNameFormat), null),
                           professional.ProfessionalLicense)
                       : string.Empty;
        }

        #endregion

        #region IsSaveEnabled
        public override bool IsSaveEnabled
        {
            get
            {
                if (Guid.Empty == Code)
                {
                    return false;
                }

                // The override above always returns false, so this requester check is skipped
                // here.
                if (IsHealthProviderSearchVisible)
                {
                    if (Binding.RequestedBy == null || Binding.RequestedBy.UniqueId == Guid.Empty)
                    {
                        return false;
                    }
                }

                if (ConsultationStartTime == null)
                {
                    return false;
                }

                // Only the date parts are compared, so an end earlier on the same day still
                // passes. A missing end date fails next.
                if (ConsultationEndTime != null && ConsultationEndTime.Value.Date < ConsultationStartTime.Value.Date)
                {
                    return false;
                }

                if (ConsultationEndTime == null)
                {
                    return false;
                }

                if ((ConsultationEndTime.Value.Date - ConsultationStartTime.Value.Date).Days < 0)
                {
                    return false;
                }

                // Duration must be at least 1.
                if (Duration < 1)
                {
                    return false;
                }

                return true;
            }
        }
        #endregion

        public override void Load()
        {
            if (IsNewOne && Binding != null)
            {
                // New items get their end time derived from the start time and Duration before
                // base.Load runs.
                Binding.ConsultationTimeEnd = CalculateEndDateBasedOnDuration(Binding.ConsultationTime, Duration);
            }

            base.Load();
        }
    }

    #endregion
}
