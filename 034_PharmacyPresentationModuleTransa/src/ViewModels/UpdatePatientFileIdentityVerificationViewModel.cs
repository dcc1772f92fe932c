/*
 * Drives a wizard step that shows a selfie and a photo of an ID card from a task item payload and
 * records the operator's decision about identity verification. LoadData stores the parent
 * composite view model and, when the payload carries that document type with at least two
 * documents, resets the choices and loads both images. AssignUpdateData turns the chosen option
 * into a verification status and a flag to finalize registration. Both reject choices require a
 * Yes/No confirmation popup through ValidateAndDo, and their setters ask the parent to refresh its
 * save button text.
 */
using System;
using System.Linq;
using System.Windows.Media.Imaging;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    [System.ComponentModel.TypeConverter(typeof(ViewModelConverter<UpdatePatientFileIdentityVerificationViewModel, IUpdatePatientFileIdentityVerificationViewModel>))]
    public class UpdatePatientFileIdentityVerificationViewModel : UpdatePatientFileBaseViewModel, IUpdatePatientFileIdentityVerificationViewModel
    {
        /// <summary>
        /// Set by LoadData; AssignUpdateData calls into it when no images are loaded, so LoadData
        /// must run first.
        /// </summary>
        private UpdatePatientFileCompositeViewModel _parentViewModel;

        #region Events

        public event Action ResetZoomBorder;

        #endregion

        public UpdatePatientFileIdentityVerificationViewModel() : base(nameof(UpdatePatientFileIdentityVerificationViewModel))
        {
        }

        public void LoadData(TaskItemPayloadPatientDataContract patientPayload, UpdatePatientFileCompositeViewModel parentViewModel)
        {
            _parentViewModel = parentViewModel;

            // The pattern requires a non-null payload, the selfie-and-ID document type and at
            // least two documents; if it fails, the previous images and choices are kept.
            if (patientPayload is { DocumentType: DocumentType.SelfieAndPhotoOfIdCard, DocumentList.Count: >= 2 })
            {
                // ClearAll has to run before the flag is set, because it resets
                // HasIdentityVerificationImages to false.
                ClearAll();
                HasIdentityVerificationImages = true;
                // The first document is the selfie and the last is the ID photo; with three
                // documents, the middle one is ignored.
                SelfieImage = ConvertBase64StringToBitmapImage(patientPayload.DocumentList.First().Base64String);
                PhotoIdImage = ConvertBase64StringToBitmapImage(patientPayload.DocumentList.Last().Base64String);
            }
        }

        public override bool HasRequestedChanges()
        {
            return HasIdentityVerificationImages;
        }

        public override void AssignUpdateData(ref UpdateDirectPatientWorkflowParametersDataContract updateDirectPatientWorkflowParameters)
        {
            if (HasRequestedChanges())
            {
                // Confirm takes precedence over reject-without-creation, and if only Skip is
                // chosen the status is left unchanged.
                if (ConfirmIdentity)
                {
                    updateDirectPatientWorkflowParameters.IdentityVerificationStatus = PatientIdentityVerificationStatus.Verified;
                }
                else if (RejectIdentityWithoutPatientCreation)
                {
                    updateDirectPatientWorkflowParameters.IdentityVerificationStatus = PatientIdentityVerificationStatus.Rejected;
                }

                // Checked separately from the status branches, so this choice only finalizes
                // registration and does not set a status.
                if (RejectIdentityWithPatientCreation)
                {
                    updateDirectPatientWorkflowParameters.FinalizeRegistration = true;
                }
            }
            else if (!_parentViewModel.IsPatientModification() && !ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.IdentityVerificationEnable))
            {
                // Without images, registration is finalized only for a new patient, not a
                // modification, and only when identity verification is disabled in configuration.
                updateDirectPatientWorkflowParameters.FinalizeRegistration = true;
            }
        }

        /// <summary>
        /// Only the two reject choices need the confirmation popup.
        /// </summary>
        public override bool ValidationRequired => RejectIdentityWithPatientCreation || RejectIdentityWithoutPatientCreation;

        public override void ValidateAndDo(Action actionToDo)
        {
            ShowShellRibbonMenuSmartPopupEventShowMessage command = new()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                AdditionalData = new ShowMessageAdditionalData
                {
                    Title = Resources.UpdatePatientFileIdentityVerificationViewModel.ValidationTitle,
                    Content = RejectIdentityWithPatientCreation ? Resources.UpdatePatientFileIdentityVerificationViewModel.RejectIdentityWithPatientCreationMessage : Resources.UpdatePatientFileIdentityVerificationViewModel.RejectIdentityWithoutPatientCreationMessage,
                    YesCommandVisible = true,
                    NoCommandVisible = true
                },
                ResponseCallback = response =>
                {
                    // The action runs only when the response selects Yes; a null response or a No
                    // answer does nothing.
                    if (response?.YesCommandSelected == true)
                    {
                        actionToDo?.Invoke();
                    }
                }
            };
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(command);
        }

        /// <summary>
        /// Leaves Skip as the selected option; both reject setters also ask the parent to update
        /// its save button text.
        /// </summary>
        public void ClearAll()
        {
            HasIdentityVerificationImages = false;
            SkipIdentityVerification = true;
            ConfirmIdentity = false;
            RejectIdentityWithPatientCreation = false;
            RejectIdentityWithoutPatientCreation = false;
            ResetZoomBorder?.Invoke();
        }

        /// <summary>
        /// Auto-property with no change notification; LoadData and ClearAll set it, and it drives
        /// HasRequestedChanges.
        /// </summary>
        public bool HasIdentityVerificationImages { get; set; }

        private BitmapImage _selfieImage;
        public BitmapImage SelfieImage
        {
            get => _selfieImage;
            set
            {
                _selfieImage = value;
                RaisePropertyChanged(() => SelfieImage);
            }
        }

        private BitmapImage _photoIdImage;
        public BitmapImage PhotoIdImage
        {
            get => _photoIdImage;
            set
            {
                _photoIdImage = value;
                RaisePropertyChanged(() => PhotoIdImage);
            }
        }

        private bool _skipIdentityVerification;
        public bool SkipIdentityVerification
        {
            get => _skipIdentityVerification;
            set
            {
                _skipIdentityVerification = value;
                RaisePropertyChanged(() => SkipIdentityVerification);
            }
        }

        private bool _confirmIdentity;
        public bool ConfirmIdentity
        {
            get => _confirmIdentity;
            set
            {
                _confirmIdentity = value;
                RaisePropertyChanged(() => ConfirmIdentity);
            }
        }

        private bool _rejectIdentityWithPatientCreation;
        public bool RejectIdentityWithPatientCreation
        {
            get => _rejectIdentityWithPatientCreation;
            set
            {
                _rejectIdentityWithPatientCreation = value;
                RaisePropertyChanged(() => RejectIdentityWithPatientCreation);
                // Null-conditional because this setter can run before LoadData has stored the
                // parent, for example through ClearAll.
                _parentViewModel?.UpdateSaveButtonText();
            }
        }

        private bool _rejectIdentityWithoutPatientCreation;
        public bool RejectIdentityWithoutPatientCreation
        {
            get => _rejectIdentityWithoutPatientCreation;
            set
            {
                _rejectIdentityWithoutPatientCreation = value;
                RaisePropertyChanged(() => RejectIdentityWithoutPatientCreation);
                _parentViewModel?.UpdateSaveButtonText();
            }
        }
    }
}
