/*
 * Shows a popup that asks for up to four consents and reports the answers through a callback. The
 * four consents are privacy, disclosure to a third party, disclosure to a relative and remote
 * service. The popup is armed by a ShowShellRibbonMenuSmartPopupEvent of type AskConsent that
 * carries request flags and a response callback; the flags decide which consent sections and
 * separators are shown. Each section holds four flags (Unsure, Yes, Yes and print, No), and
 * InitializeData resets every section to Unsure. Save turns each section that is not Unsure into
 * create, value and print flags and passes them to the callback, while Cancel or the application
 * going inactive sends a cancelled response. Both paths then publish a hide event and reset the
 * state.
 */
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using System;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class AskConsentViewModel : ContainerViewModel
    {
        /// <summary>
        /// Set only when an AskConsent show event arrives with data and a callback. InitializeData
        /// clears it, so after the popup closes a later Save or Cancel does not invoke it again.
        /// </summary>
        private Action<SmartPopupResponse<AskConsentEventResponseDataContract>> _responseCallback = null;
        /// <summary>
        /// Request flags from the last show event. InitializeData does not clear this field, so the
        /// Ask properties keep the previous request's values until the next show event replaces
        /// them.
        /// </summary>
        private AskConsentEventDataContract _additionalData = null;

        /// <summary>
        /// Save reads only the Unsure, Yes and YesAndPrint flags of each section and never reads
        /// the No flag. A section that is not Unsure and has neither yes flag set therefore reports
        /// a value of false.
        /// </summary>
        private bool _consentToPrivacyUnsure;
        private bool _consentToPrivacyYes;
        private bool _consentToPrivacyYesAndPrint;
        private bool _consentToPrivacyNo;

        private bool _disclosureConsentToThirdPartyUnsure;
        private bool _disclosureConsentToThirdPartyYes;
        private bool _disclosureConsentToThirdPartyYesAndPrint;
        private bool _disclosureConsentToThirdPartyNo;

        private bool _disclosureConsentToRelativeUnsure;
        private bool _disclosureConsentToRelativeYes;
        private bool _disclosureConsentToRelativeYesAndPrint;
        private bool _disclosureConsentToRelativeNo;

        private bool _consentToRemoteServiceUnsure;
        private bool _consentToRemoteServiceYes;
        private bool _consentToRemoteServiceYesAndPrint;
        private bool _consentToRemoteServiceNo;

        public AskConsentViewModel()
            : base(typeof(AskConsentViewModel).Name)
        {
            // SaveCommandCanExecute always returns true, so Save is enabled even before any choice
            // is made.
            this.SaveCommand = new DelegateCommand(this.SaveCommandExecute, this.SaveCommandCanExecute);
            this.CancelCommand = new DelegateCommand(this.CancelCommandExecute);

            // Starts every section at Unsure with no callback; the setters also raise change
            // notifications for each flag.
            this.InitializeData();

            // Losing application focus cancels the popup. Any armed callback receives a cancelled
            // response, and the hide event is published even if the popup is not open.
            this.EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                this.CancelCommandExecute();
            });

            this.EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Only show requests for this popup type are handled here. Hide events, including
                // the one ClosePopup publishes, fall through and change nothing.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.AskConsent)
                {
                    // The base event type carries no request data. Only the generic subtype with
                    // these data and response contracts arms the popup; any other subtype is
                    // ignored and the previous data stays in place.
                    var askConsentWithDataAndResponseCallback = e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AskConsentEventDataContract, AskConsentEventResponseDataContract>;
                    if (askConsentWithDataAndResponseCallback != null)
                    {
                        this._additionalData = askConsentWithDataAndResponseCallback.AdditionalData;
                        this._responseCallback = askConsentWithDataAndResponseCallback.ResponseCallback;

                        // The Ask and separator properties are computed from _additionalData and
                        // have no setters. They must be raised by hand here after that field
                        // changes, or the view keeps showing the old sections.
                        this.RaisePropertyChanged(() => this.AskConsentToPrivacy);
                        this.RaisePropertyChanged(() => this.AskDisclosureConsentToThirdParty);
                        this.RaisePropertyChanged(() => this.AskDisclosureConsentToRelative);
                        this.RaisePropertyChanged(() => this.AskConsentToRemoteService);

                        this.RaisePropertyChanged(() => this.IsConsentToPrivacySeparatorVisible);
                        this.RaisePropertyChanged(() => this.IsDisclosureConsentToThirdPartySeparatorVisible);
                        this.RaisePropertyChanged(() => this.IsDisclosureConsentToRelativeSeparatorVisible);
                    }
                }
            });
        }

        /// <summary>
        /// Returns false while no request has arrived, because _additionalData is then null.
        /// </summary>
        public bool AskConsentToPrivacy
        {
            get
            {
                return this._additionalData?.AskConsentToPrivacy ?? false;
            }
        }
        public bool ConsentToPrivacyUnsure
        {
            get
            {
                return this._consentToPrivacyUnsure;
            }
            set
            {
                this._consentToPrivacyUnsure = value;
                this.RaisePropertyChanged(() => this.ConsentToPrivacyUnsure);
            }
        }
        public bool ConsentToPrivacyYes
        {
            get
            {
                return this._consentToPrivacyYes;
            }
            set
            {
                this._consentToPrivacyYes = value;
                this.RaisePropertyChanged(() => this.ConsentToPrivacyYes);
            }
        }
        public bool ConsentToPrivacyYesAndPrint
        {
            get
            {
                return this._consentToPrivacyYesAndPrint;
            }
            set
            {
                this._consentToPrivacyYesAndPrint = value;
                this.RaisePropertyChanged(() => this.ConsentToPrivacyYesAndPrint);
            }
        }
        public bool ConsentToPrivacyNo
        {
            get
            {
                return this._consentToPrivacyNo;
            }
            set
            {
                this._consentToPrivacyNo = value;
                this.RaisePropertyChanged(() => this.ConsentToPrivacyNo);
            }
        }
        /// <summary>
        /// A separator follows the privacy section only when some later section is shown. For
        /// example, privacy plus relative requested gives true, while privacy alone gives false.
        /// </summary>
        public bool IsConsentToPrivacySeparatorVisible
        {
            get
            {
                return this.AskDisclosureConsentToThirdParty || this.AskDisclosureConsentToRelative || this.AskConsentToRemoteService;
            }
        }

        public bool AskDisclosureConsentToThirdParty
        {
            get
            {
                return this._additionalData?.AskDisclosureConsentToThirdParty ?? false;
            }
        }
        public bool DisclosureConsentToThirdPartyUnsure
        {
            get
            {
                return this._disclosureConsentToThirdPartyUnsure;
            }
            set
            {
                this._disclosureConsentToThirdPartyUnsure = value;
                this.RaisePropertyChanged(() => this.DisclosureConsentToThirdPartyUnsure);
            }
        }
        public bool DisclosureConsentToThirdPartyYes
        {
            get
            {
                return this._disclosureConsentToThirdPartyYes;
            }
            set
            {
                this._disclosureConsentToThirdPartyYes = value;
                this.RaisePropertyChanged(() => this.DisclosureConsentToThirdPartyYes);
            }
        }
        public bool DisclosureConsentToThirdPartyYesAndPrint
        {
            get
            {
                return this._disclosureConsentToThirdPartyYesAndPrint;
            }
            set
            {
                this._disclosureConsentToThirdPartyYesAndPrint = value;
                this.RaisePropertyChanged(() => this.DisclosureConsentToThirdPartyYesAndPrint);
            }
        }
        public bool DisclosureConsentToThirdPartyNo
        {
            get
            {
                return this._disclosureConsentToThirdPartyNo;
            }
            set
            {
                this._disclosureConsentToThirdPartyNo = value;
                this.RaisePropertyChanged(() => this.DisclosureConsentToThirdPartyNo);
            }
        }
        /// <summary>
        /// True when a section below third party, either relative or remote service, is asked.
        /// </summary>
        public bool IsDisclosureConsentToThirdPartySeparatorVisible
        {
            get
            {
                return this.AskDisclosureConsentToRelative || this.AskConsentToRemoteService;
            }
        }

        public bool AskDisclosureConsentToRelative
        {
            get
            {
                return this._additionalData?.AskDisclosureConsentToRelative ?? false;
            }
        }
        public bool DisclosureConsentToRelativeUnsure
        {
            get
            {
                return this._disclosureConsentToRelativeUnsure;
            }
            set
            {
                this._disclosureConsentToRelativeUnsure = value;
                this.RaisePropertyChanged(() => this.DisclosureConsentToRelativeUnsure);
            }
        }
        public bool DisclosureConsentToRelativeYes
        {
            get
            {
                return this._disclosureConsentToRelativeYes;
            }
            set
            {
                this._disclosureConsentToRelativeYes = value;
                this.RaisePropertyChanged(() => this.DisclosureConsentToRelativeYes);
            }
        }
        public bool DisclosureConsentToRelativeYesAndPrint
        {
            get
            {
                return this._disclosureConsentToRelativeYesAndPrint;
            }
            set
            {
                this._disclosureConsentToRelativeYesAndPrint = value;
                this.RaisePropertyChanged(() => this.DisclosureConsentToRelativeYesAndPrint);
            }
        }
        public bool DisclosureConsentToRelativeNo
        {
            get
            {
                return this._disclosureConsentToRelativeNo;
            }
            set
            {
                this._disclosureConsentToRelativeNo = value;
                this.RaisePropertyChanged(() => this.DisclosureConsentToRelativeNo);
            }
        }
        /// <summary>
        /// Remote service is the last section, so the relative separator depends on it alone.
        /// Remote service itself has no separator property.
        /// </summary>
        public bool IsDisclosureConsentToRelativeSeparatorVisible
        {
            get
            {
                return this.AskConsentToRemoteService;
            }
        }

        public bool AskConsentToRemoteService
        {
            get
            {
                return this._additionalData?.AskConsentToRemoteService ?? false;
            }
        }
        public bool ConsentToRemoteServiceUnsure
        {
            get
            {
                return this._consentToRemoteServiceUnsure;
            }
            set
            {
                this._consentToRemoteServiceUnsure = value;
                this.RaisePropertyChanged(() => this.ConsentToRemoteServiceUnsure);
            }
        }
        public bool ConsentToRemoteServiceYes
        {
            get
            {
                return this._consentToRemoteServiceYes;
            }
            set
            {
                this._consentToRemoteServiceYes = value;
                this.RaisePropertyChanged(() => this.ConsentToRemoteServiceYes);
            }
        }
        public bool ConsentToRemoteServiceYesAndPrint
        {
            get
            {
                return this._consentToRemoteServiceYesAndPrint;
            }
            set
            {
                this._consentToRemoteServiceYesAndPrint = value;
                this.RaisePropertyChanged(() => this.ConsentToRemoteServiceYesAndPrint);
            }
        }
        public bool ConsentToRemoteServiceNo
        {
            get
            {
                return this._consentToRemoteServiceNo;
            }
            set
            {
                this._consentToRemoteServiceNo = value;
                this.RaisePropertyChanged(() => this.ConsentToRemoteServiceNo);
            }
        }

        public DelegateCommand SaveCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Builds a response only when a callback is armed, but closes the popup in either case.
        /// </summary>
        private void SaveCommandExecute()
        {
            if (this._responseCallback != null)
            {
                AskConsentEventResponseDataContract responseData = new AskConsentEventResponseDataContract();

                // An Unsure section leaves its Create flag unset. A section that was never asked
                // keeps its reset Unsure state unless changed, so it is skipped the same way.
                // Otherwise Create is true and the value is true for Yes or YesAndPrint. Example:
                // YesAndPrint gives Create true, value true and print true, while No gives Create
                // true, value false and print false.
                if (!this.ConsentToPrivacyUnsure)
                {
                    responseData.CreateConsentToPrivacy = true;
                    responseData.CreateConsentToPrivacyValue = this.ConsentToPrivacyYes || this.ConsentToPrivacyYesAndPrint;
                    responseData.PrintConsentToPrivacyValue = this.ConsentToPrivacyYesAndPrint;
                }

                if (!this.DisclosureConsentToThirdPartyUnsure)
                {
                    responseData.CreateDisclosureConsentToThirdParty = true;
                    responseData.CreateDisclosureConsentToThirdPartyValue = this.DisclosureConsentToThirdPartyYes || this.DisclosureConsentToThirdPartyYesAndPrint;
                    responseData.PrintConsentToThirdPartyValue = this.DisclosureConsentToThirdPartyYesAndPrint;
                }

                if (!this.DisclosureConsentToRelativeUnsure)
                {
                    responseData.CreateDisclosureConsentToRelative = true;
                    responseData.CreateDisclosureConsentToRelativeValue = this.DisclosureConsentToRelativeYes || this.DisclosureConsentToRelativeYesAndPrint;
                    responseData.PrintConsentToRelativeValue = this.DisclosureConsentToRelativeYesAndPrint;
                }

                if (!this.ConsentToRemoteServiceUnsure)
                {
                    responseData.CreateConsentToRemoteService = true;
                    responseData.CreateConsentToRemoteServiceValue = this.ConsentToRemoteServiceYes || this.ConsentToRemoteServiceYesAndPrint;
                    responseData.PrintConsentToRemoteServiceValue = this.ConsentToRemoteServiceYesAndPrint;
                }

                // The callback must be invoked before ClosePopup, because ClosePopup runs
                // InitializeData and nulls _responseCallback.
                this._responseCallback(responseData);
            }
            this.ClosePopup();
        }
        /// <summary>
        /// Always true, so the command never needs its can-execute state refreshed.
        /// </summary>
        private bool SaveCommandCanExecute()
        {
            return true;
        }

        public DelegateCommand CancelCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// The null-conditional invoke skips the callback when none is armed, for example when the
        /// application goes inactive while no popup is open.
        /// </summary>
        private void CancelCommandExecute()
        {
            this._responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<AskConsentEventResponseDataContract>());
            this.ClosePopup();
        }

        /// <summary>
        /// Hides the popup by publishing the same event type with Show set to false; this view
        /// model's own subscription ignores that event because of its Show check. It then resets
        /// the state, so the next request starts with every section at Unsure.
        /// </summary>
        private void ClosePopup()
        {
            ShowShellRibbonMenuSmartPopupEvent showAskConsentPopupEvent = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AskConsent,
            };
            this.EventManager.Publish(showAskConsentPopupEvent);
            this.InitializeData();
        }

        /// <summary>
        /// Clears the callback and resets the choice flags only; it leaves _additionalData as it
        /// is.
        /// </summary>
        private void InitializeData()
        {
            this._responseCallback = null;

            this.ConsentToPrivacyUnsure = true;
            this.ConsentToPrivacyYes = false;
            this.ConsentToPrivacyYesAndPrint = false;
            this.ConsentToPrivacyNo = false;

            this.DisclosureConsentToThirdPartyUnsure = true;
            this.DisclosureConsentToThirdPartyYes = false;
            this.DisclosureConsentToThirdPartyYesAndPrint = false;
            this.DisclosureConsentToThirdPartyNo = false;

            this.DisclosureConsentToRelativeUnsure = true;
            this.DisclosureConsentToRelativeYes = false;
            this.DisclosureConsentToRelativeYesAndPrint = false;
            this.DisclosureConsentToRelativeNo = false;

            this.ConsentToRemoteServiceUnsure = true;
            this.ConsentToRemoteServiceYes = false;
            this.ConsentToRemoteServiceYesAndPrint = false;
            this.ConsentToRemoteServiceNo = false;
        }
    }
}
