/*
 * Shows one ERar prescription reply as the prescription that was sent next to the reply received
 * for it, with display strings and a changed flag for each reply field. A Navigate request that
 * carries a "Binding" parameter calls Load. Load stores the data contract, asks the workflow
 * controller whether a prescribe workflow is already running for the reply's id, sets the
 * selection from CanRenewResponse and refreshes every binding. Reply-side properties go through
 * GetValueReceived, so they give default values until a reply exists. Status text, message type
 * and renew eligibility all combine the renewed flag, the workflow flag and the received status.
 */
namespace Pharmacy.Presentation.TorsaTro.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using Pharmacy.DataContract.TorsaTro;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.TorsaTro.Container.Event;
    using Pharmacy.Presentation.TorsaTro.Interface;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewportManager;
    using Pharmacy.Presentation.Workflow;
    using Infrastructure.DataContract.Helper;
    using Infrastructure.Common.Enums;
    using Pharmacy.DataContract.TorsaTro.Enum;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.Presentation.ViewModel.Resources;
    using Infrastructure.DataContract.Interface;

    [TypeConverter(typeof(ViewModelConverter<ErarPrescriptionDetailViewModel, IErarPrescriptionDetailViewModel>))]
    public class ErarPrescriptionDetailViewModel : ContainerViewModel<TorsaTroERarPrescriptionReplyResponseDataContract>, IErarPrescriptionDetailViewModel
    {
        /// <summary>
        /// Lazy delays calling the controller factory until WorkflowClientController is first read,
        /// which happens in Load. After that the same instance is reused.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        protected IWorkflowClientController WorkflowClientController => this._workflowClientControllerFactory.Value;

        public ErarPrescriptionDetailViewModel(Func<IWorkflowClientController> workflowClientControllerFactory) : base(typeof(ErarPrescriptionDetailViewModel).Name)
        {
            this._workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
        }

        #region ContainerViewModel implementation

        /// <summary>
        /// Selects navigation targets
        /// </summary>
        /// <param name="requestType">Requested navigation command</param>
        /// <param name="parameterCollection">view parameters</param>
        /// <returns>TRUE - current view model candidate will be selected as a navigation target. FALSE otherwise.</returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Only plain Navigate requests select this view model as a navigation target. Every
            // other request type returns false.
            if (requestType == NavigationRequestType.Navigate)
            {
                return true;
            }

            return false;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            if (requestType == NavigationRequestType.Navigate)
            {
                // Without a "Binding" entry the navigation fails and no data is loaded. A value of
                // any other contract type makes the cast throw.
                if (parameterCollection.ContainsKey("Binding"))
                {
                    Load((TorsaTroERarPrescriptionReplyResponseDataContract)parameterCollection["Binding"]);

                    return new NavigationResult(true);
                }

                return new NavigationResult(false);
            }

            return new NavigationResult(false);
        }

        #endregion

        private void Load(TorsaTroERarPrescriptionReplyResponseDataContract parameter)
        {
            // Reset first so that a reused view model does not keep the previous workflow flag
            // when the new reply has no id that parses.
            IsWorkflowStarted = false;

            Binding = parameter;

            // GetValueReceived gives null when there is no reply, and TryParse fails on null. So
            // the controller is asked only for a received prescription whose id is a valid Guid.
            // The variable named isValid holds that parsed Guid.
            if (Guid.TryParse(GetValueReceived(() => Binding.ReceivedPrescription.ERarPrescriptionOid), out var isValid))
            {
                IsWorkflowStarted = WorkflowClientController.IsPrescribeErarStarted(isValid);
            }

            // Must come after IsWorkflowStarted is set, because CanRenewResponse reads it. The
            // assignment goes through the IsSelected setter, which raises IsSelectedERarEvent only
            // when the value actually changes.
            IsSelected = CanRenewResponse;

            // An empty property name tells bindings that all properties changed, so every computed
            // getter is read again.
            RaisePropertyChanged(String.Empty);
        }

        /// <summary>
        /// Product name and strength are joined by a space, and the Din resource, formatted with
        /// the DIN, is appended only when the DIN is not empty. For example, "X", "10mg" and an
        /// empty DIN give "X 10mg".
        /// </summary>
        public string ProductNameStrength => GetValue(() => $"{Binding.SentPrescription.ProductName} {Binding.SentPrescription.Strength}{(!string.IsNullOrEmpty(Binding.SentPrescription.Din) ? $"{String.Format(Pharmacy.Presentation.ViewModel.Resources.ErarPrescriptionDetailViewModel.Din, Binding.SentPrescription.Din)}" : String.Empty)}");

        /// <summary>
        /// Indication is added after a space, and hours are added in parentheses, each only when
        /// not null or empty. For example, Sig "1 tab", indication "pain" and hours "8" give "1 tab
        /// pain (8)".
        /// </summary>
        public string SigIndicationHour => GetValue(() =>
        {
            var result = Binding.SentPrescription.Sig;

            if (!String.IsNullOrEmpty(Binding.SentPrescription.Indication))
            {
                result += " " + Binding.SentPrescription.Indication;
            }

            if (!String.IsNullOrEmpty(Binding.SentPrescription.Hours))
            {
                result += " (" + Binding.SentPrescription.Hours + ")";
            }

            return result;
        });

        public string Sig => GetValue(() => Binding.SentPrescription.Sig);

        public float Qty => GetValue(() => Binding.SentPrescription.Qty);

        /// <summary>
        /// Only the first therapeutic indication is shown. An empty list gives an empty string.
        /// </summary>
        public string AuthorizationCode => GetValue(() => Binding.SentPrescription.TherapeuticIndications.FirstOrDefault()?.Code ?? String.Empty);
        public string AuthorizationCodeDescription => GetValue(() => Binding.SentPrescription.TherapeuticIndications.FirstOrDefault()?.Description ?? String.Empty);
        public DateTime? ExpirationDate => GetValue(() => Binding.SentPrescription.ExpirationDate);
        public string RxNumber
        {
            get
            {
                // A null RxNumber gives an empty string and is never formatted.
                if (Binding.SentPrescription.RxNumber != null)
                {
                    return GetValue(() => Binding.SentPrescription.RxNumber.To8DigitsString());
                }
                return string.Empty;
            }
        }

        public int RefillRemaining => GetValue(() => Binding.SentPrescription.NbRefill);

        public string DoNotSubstituteMessage => Pharmacy.Presentation.ViewModel.Resources.ErarPrescriptionDetailViewModel.DoNotSubstitute;
        public bool IsDoNotSubstitute => GetValue(() => Binding.SentPrescription.DoNotSubstitute);

        /// <summary>
        /// Guards every reply-side property. A null Binding or a null ReceivedPrescription returns
        /// default(T), meaning null, false or 0, and the lambda is never run.
        /// </summary>
        protected T GetValueReceived<T>(Func<T> f)
        {
            if (Binding == null || Binding.ReceivedPrescription == null)
            {
                return default(T);
            }
            return f();
        }

        /// <summary>
        /// True once a reply is attached. Several eligibility and visibility checks below combine
        /// this with the received status.
        /// </summary>
        public bool IsResponseReceived => GetValue(() => Binding.ReceivedPrescription != null);
        public bool IsResponseRenewed => GetValueReceived(() => Binding.ReceivedPrescription.IsRenewed);

        public string ReceivedProductNameStrength => GetValueReceived(() => $"{Binding.ReceivedPrescription.ProductName} {Binding.ReceivedPrescription.Strength}{(!string.IsNullOrEmpty(Binding.ReceivedPrescription.Din) ? $"{String.Format(Pharmacy.Presentation.ViewModel.Resources.ErarPrescriptionDetailViewModel.Din, Binding.ReceivedPrescription.Din)}" : String.Empty)}");
        /// <summary>
        /// DINs are trimmed and left-padded with zeros to 8 characters before comparing, so "12345"
        /// and "00012345" count as the same. Trim is called directly, so both DINs must be non-null
        /// here.
        /// </summary>
        public bool ReceivedProductNameStrengthChanged => GetValueReceived(() => Binding.ReceivedPrescription.Din.Trim().PadLeft(8, '0') != Binding.SentPrescription.Din.Trim().PadLeft(8, '0'));


        public string ReceivedSigIndicationHour => GetValueReceived(() =>
        {
            var result = Binding.ReceivedPrescription.Sig;

            if (!string.IsNullOrEmpty(Binding.ReceivedPrescription.Indication))
            {
                result += " " + Binding.ReceivedPrescription.Indication;
            }

            if (!string.IsNullOrEmpty(Binding.ReceivedPrescription.Hours))
            {
                result += " (" + Binding.ReceivedPrescription.Hours + ")";
            }

            return result;
        });

        /// <summary>
        /// Sig is trimmed and compared without regard to case. Indication and Hours treat null as
        /// empty, so null against "" is not a change, and "Pain " against "pain" is also unchanged.
        /// </summary>
        public bool ReceivedSigIndicationHourChanged => GetValueReceived(() =>
        {
            if (string.Equals(Binding.ReceivedPrescription.Sig.Trim(), Binding.SentPrescription.Sig.Trim(), StringComparison.OrdinalIgnoreCase) == false)
            {
                return true;
            }

            if (string.Equals(Binding.ReceivedPrescription.Indication?.Trim() ?? string.Empty, Binding.SentPrescription.Indication?.Trim() ?? string.Empty, StringComparison.OrdinalIgnoreCase) == false)
            {
                return true;
            }

            if (string.Equals(Binding.ReceivedPrescription.Hours?.Trim() ?? string.Empty, Binding.SentPrescription.Hours?.Trim() ?? string.Empty, StringComparison.OrdinalIgnoreCase) == false)
            {
                return true;
            }

            return false;
        });

        public string ReceivedSig => GetValueReceived(() => Binding.ReceivedPrescription.Sig);
        public float ReceivedQty => GetValueReceived(() => Binding.ReceivedPrescription.Qty);
        /// <summary>
        /// The float quantities are compared with a tolerance of 1e-9 rather than with exact
        /// equality.
        /// </summary>
        public bool ReceivedQtyChanged => GetValueReceived(() => Math.Abs(Binding.ReceivedPrescription.Qty - Binding.SentPrescription.Qty) > 0.000000001);

        public string ReceivedAuthorizationCode => GetValueReceived(() => Binding.ReceivedPrescription.TherapeuticIndications.FirstOrDefault()?.Code ?? String.Empty);
        public string ReceivedAuthorizationCodeDescription => GetValueReceived(() => Binding.ReceivedPrescription.TherapeuticIndications.FirstOrDefault()?.Description ?? String.Empty);

        public DateTime? ReceivedExpirationDate => GetValueReceived(() => Binding.ReceivedPrescription.ExpirationDate);

        /// <summary>
        /// Both dates null means unchanged. Exactly one null means changed. Otherwise the two date
        /// values are compared.
        /// </summary>
        public bool ReceivedExpirationDateChanged => GetValueReceived(() =>
        {
            if (Binding.ReceivedPrescription.ExpirationDate == null && Binding.SentPrescription.ExpirationDate == null)
            {
                return false;
            }

            if (Binding.ReceivedPrescription.ExpirationDate == null || Binding.SentPrescription.ExpirationDate == null)
            {
                return true;
            }

            return Binding.ReceivedPrescription.ExpirationDate.GetValueOrDefault() != Binding.SentPrescription.ExpirationDate.GetValueOrDefault();
        });

        public string ReceivedRxNumber => GetValueReceived(() => Binding.ReceivedPrescription == null ? "" : Binding.ReceivedPrescription.RxNumber.To8DigitsString());

        /// <summary>
        /// The refill count is formatted with the invariant culture, and QualifiedRefills is
        /// appended directly. For example, 2 and "A" give "2A".
        /// </summary>
        public string ReceivedRefillAuthorized => GetValueReceived(() => Binding.ReceivedPrescription.NbRefill.ToString(System.Globalization.CultureInfo.InvariantCulture) + Binding.ReceivedPrescription.QualifiedRefills);

        /// <summary>
        /// The reply's NbRefill is compared with the sent NbOriginalRefills, not with the sent
        /// NbRefill. Any QualifiedRefills that is not blank also counts as a change.
        /// </summary>
        public bool ReceivedRefillAuthorizedChanged => GetValueReceived(() => Binding.ReceivedPrescription.NbRefill != Binding.SentPrescription.NbOriginalRefills || string.IsNullOrWhiteSpace(Binding.ReceivedPrescription.QualifiedRefills) == false);


        /// <summary>
        /// When the reply has DoNotSubstitute set and its status is 1 or 3, the DoNotSubstitute
        /// resource text comes first, on its own line above the comment. If the comment is blank,
        /// that text is shown alone. In all other cases the raw comment is returned.
        /// </summary>
        public string ReceivedComment => GetValueReceived(() =>
        {
            if ( Binding.ReceivedPrescription.DoNotSubstitute )
            {
                if(ReceivedStatus == 1 || ReceivedStatus == 3 )
                {
                    if(String.IsNullOrWhiteSpace(Binding.ReceivedPrescription.Comment))
                    {
                        return Pharmacy.Presentation.ViewModel.Resources.ErarPrescriptionDetailViewModel.DoNotSubstitute;
                    }
                    return $"{Pharmacy.Presentation.ViewModel.Resources.ErarPrescriptionDetailViewModel.DoNotSubstitute}{Environment.NewLine}{Binding.ReceivedPrescription.Comment}";
                }
            }
            return Binding.ReceivedPrescription.Comment;
        });

        public short ReceivedStatus => GetValueReceived(() => Binding.ReceivedPrescription.Status);
        public string ReceivedDisId => GetValueReceived(() => Binding.ReceivedPrescription.DisId);

        /// <summary>
        /// Checked in order: renewed gives Processed, then a running workflow gives Processing, and
        /// only then the localized text of the received status enum.
        /// </summary>
        public string ReceivedStatusText
        {
            get
            {
                if (IsResponseRenewed)
                {
                    return Pharmacy.Presentation.ViewModel.Resources.ErarPrescriptionDetailViewModel.Processed;
                }

                if (IsWorkflowStarted)
                {
                    return Pharmacy.Presentation.ViewModel.Resources.ErarPrescriptionDetailViewModel.Processing;
                }

                // With no reply, ReceivedStatus is 0, and that value is what gets cast to the
                // enum.
                return EnumHelper<TorsaTroErarPrescriptionStatus>.GetLocalizedText((TorsaTroErarPrescriptionStatus)ReceivedStatus);
            }
        }

        /// <summary>
        /// Renewed, in progress, Accepted or Substituted give Success. Every other combination
        /// gives Alert.
        /// </summary>
        public MessageType MessageType
        {
            get
            {
                if (IsResponseRenewed
                    || IsWorkflowStarted
                    || ReceivedStatus == (short)TorsaTroErarPrescriptionStatus.Accepted
                    || ReceivedStatus == (short)TorsaTroErarPrescriptionStatus.Substituted)
                {
                    return MessageType.Success;
                }

                return MessageType.Alert;
            }
        }

        public string OriginalPrescriber => GetValue(() => Binding.SentPrescription.OriginalPhysician.FullNameWithLicense());
        
        /// <summary>
        /// Renewal is offered only for a reply that is received, not yet renewed, not in a running
        /// workflow, and Accepted or Substituted. Even then, the reply's ERarState must be Signed.
        /// </summary>
        public bool CanRenewResponse
        {
            get
            {
                if (IsResponseReceived && !IsWorkflowStarted && !IsResponseRenewed && 
                    (ReceivedStatus == (short)TorsaTroErarPrescriptionStatus.Accepted
                     || ReceivedStatus == (short)TorsaTroErarPrescriptionStatus.Substituted))
                {
                    return Binding.ERarState == TorsaTroERarState.Signed;
                }

                return false;
            }
        }

        /// <summary>
        /// Set by Load from the workflow controller. Setting it raises no change notification of
        /// its own.
        /// </summary>
        public bool IsWorkflowStarted { get; set; }

        public bool IsSelectedVisible => CanRenewResponse;

        /// <summary>
        /// The selection is stored on the data contract itself, so it travels with Binding.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return GetValue(() => Binding.IsSelected);
            }

            set
            {

                // Returns early on an equal value, so no event or notification fires. For example,
                // Load assigning false to an item that is already unselected does nothing.
                if (value.Equals(IsSelected))
                {
                    return;
                }
                GetValue(() => Binding.IsSelected = value);

                // The container event is raised before the property change notification.
                Raise(new TorsaTroViewModelEvent.IsSelectedERarEvent(this));
                RaisePropertyChanged(() => IsSelected);
            }
        }

        /// <summary>
        /// Writes the bound contract into the caller's variable through ref.
        /// </summary>
        public void AssignDataContext(ref TorsaTroERarPrescriptionReplyResponseDataContract dataContract)
        {
            dataContract = GetValue(() => Binding);
        }
        
        /// <summary>
        /// True when there is no reply, or when the reply's status is anything other than Declined.
        /// </summary>
        public bool IsReceivedNotDeclined => (IsResponseReceived && ReceivedStatus != (short)TorsaTroErarPrescriptionStatus.Declined) || !IsResponseReceived;

        /// <summary>
        /// Checks ReceivedPrescription for null itself instead of using GetValueReceived. It is
        /// true for a reply that has no DisId and is not Declined.
        /// </summary>
        public bool isWarningStatusEHRContainerVisible => GetValue(() => Binding.ReceivedPrescription != null && String.IsNullOrEmpty(Binding.ReceivedPrescription.DisId) && Binding.ReceivedPrescription.Status != (short)TorsaTroErarPrescriptionStatus.Declined);

        public int? NbOriginalRefills => GetValue(() => Binding.SentPrescription.NbOriginalRefills);
    }
}
