/*
 * Backs a preview window where a claim message can be inspected and edited by hand before the send
 * command closes the window. The constructor cleans the message on the shared
 * ClaimMessageDataContract, keeps that cleaned text as the cancel target and turns FieldTooLong
 * validation results into display text. For CPHA licenses, GenerateCphaGrid builds a label and a
 * text box for each parsed field and binds each box to a string property of the same name. Every
 * one of those setters rebuilds the whole message through UpdateCphaMessage. For MCIP licenses,
 * GenerateRamqTextBox fills RamqMessage, and UpdateRamqMessage parses edits to it back into
 * Message; CancelChanges restores the saved text and reloads whichever editor applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Infrastructure.Common.Helpers;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    using System.Linq.Expressions;

    using Infrastructure.Common.ExternalSystem.MessageBuilders;
    using Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha;
    using Infrastructure.DataContract.Enum;

    using CommonServiceLocator;

    using Pharmacy.Common;
    using Pharmacy.DataContract.Claim;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Module.Prescription.Helper;
    using Pharmacy.Presentation.Module.Prescription.Resources;
    using Microsoft.Practices.Prism.Commands;

    /// <summary>
    /// View model for the <see cref="CommunicationPreviewRequestWindow"/> view.
    /// </summary>
    public class CommunicationPreviewRequestViewModel : ContainerViewModel
    {
        #region Fields

        /// <summary>
        /// Shared with the caller. The Message setter writes edits straight into this object, so
        /// the edited text lives here and not in a view-model field. The constructor and the
        /// display properties accept a null contract and then return null or Hidden.
        /// </summary>
        private readonly ClaimMessageDataContract _claimMessageDataContract;

        /// <summary>
        /// Both helpers wrap the injected factories in Lazy, so each factory runs at most once, on
        /// first use. The CPHA code paths use CphaHelper, and the MCIP text-box paths use
        /// McipHelper.
        /// </summary>
        private readonly Lazy<CphaHelper> _cphaHelper;
        private readonly Lazy<McipHelper> _mcipHelper;

        /// <summary>
        /// Cleaned message captured once in the constructor. CancelChanges restores it, and
        /// CancelChangesCanExecute compares against it. It stays null when no contract was given.
        /// </summary>
        private readonly string _originalMessage;
        /// <summary>
        /// Backing text for the MCIP editor. GenerateRamqTextBox writes it directly so that loading
        /// the text does not run UpdateRamqMessage; only the property setter triggers the parse
        /// back into Message.
        /// </summary>
        private string _ramqMessage;

        /// <summary>
        /// Backing fields for the CPHA field properties. PopulateCphaProperties finds each one by
        /// reflection, building the name from the property name as an underscore, the first letter
        /// in lower case and then the rest, so A0101Bin maps to _a0101Bin. A field renamed without
        /// keeping that pattern is silently left unfilled. The A values are written into both
        /// section A and section F.
        /// </summary>
        private string _a0101Bin;
        private string _a0203VersionNumber;
        private string _a0303TransactionCode;
        private string _a0403ProviderSoftwareId;
        private string _a0503ProviderSoftwareVersion;
        private string _a0703ActiveDeviceId;
        
        /// <summary>
        /// Section B values; UpdateCphaMessage writes them into section B and again into section F.
        /// </summary>
        private string _b2103PharmacyIdCode;
        private string _b2203ProviderTransactionDate;
        private string _b2303TraceNumber;
        
        /// <summary>
        /// Section C values; C3003CarrierId and C3103GroupNumberOrCode also go into section F, and
        /// the rest go only into section C.
        /// </summary>
        private string _c3003CarrierId;
        private string _c3103GroupNumberOrCode;
        private string _c3203ClientIdOrCode;
        private string _c3301PatientCode;
        private string _c3401PatientBirthDate;
        private string _c3503CardholderIdentity;
        private string _c3603Relationship;
        private string _c3701PatientFirstName;
        private string _c3801PatientLastName;
        private string _c3903ProvincialHealthCareIdCode;
        private string _c4003PatientGender;

        /// <summary>
        /// Section D values, written only into section D by UpdateCphaMessage.
        /// </summary>
        private string _d5003MedicalReasonReference;
        private string _d5103MedicalConditionReasonForUse;
        private string _d5203NewRefillCode;
        private string _d5303OriginalRxNumber;
        private string _d5403RefillAuthorizations;
        private string _d5503CurrentRxNumber;
        private string _d5603Din;
        private string _d5703SpecialServiceCode;
        private string _d5803Quantity;
        private string _d5902DaysSupply;
        private string _d6003PrescriberIdReference;
        private string _d6103PrescriberId;
        private string _d6203ProductSelection;
        private string _d6303UnlistedCompound;
        private string _d6403SpecialAuthorizationNumberOrCode;
        private string _d6503InterventionExceptionCodes;
        private string _d6603DrugCost;
        private string _d6703CostUpcharge;
        private string _d6803ProfessionalFee;
        private string _d7003CompoundingCharge;
        private string _d7103CompoundingTime;
        private string _d7203SpecialServicesFee;
        private string _d7503PreviouslyPaid;
        private string _d7603PharmacistId;
        private string _d7703AdjudicationDate;

        /// <summary>
        /// Values written only into section F.
        /// </summary>
        private string _f9003AdjudicationDate;
        private string _f9103BeginningOfRecord;
        private string _f9203EndOfRecord;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationPreviewRequestViewModel"/> class.
        /// </summary>
        /// <param name="claimMessageDataContract">The claim message data contract.</param>
        /// <param name="cphaHelper">The cpha helper</param>
        /// <param name="mcipHelper">The mcip helper</param>
        public CommunicationPreviewRequestViewModel(ClaimMessageDataContract claimMessageDataContract, Func<CphaHelper> cphaHelper, Func<McipHelper> mcipHelper) : base(typeof(CommunicationPreviewRequestViewModel).Name)
        {
            this._claimMessageDataContract = claimMessageDataContract;

            this._cphaHelper = new Lazy<CphaHelper>(cphaHelper);
            this._mcipHelper = new Lazy<McipHelper>(mcipHelper);
            
            // Without a contract the message stays null and no validation text is built, but the
            // commands below are still created, so bindings to them still resolve.
            if (_claimMessageDataContract != null)
            {
                // The cleaned text is written back onto the contract before the snapshot is taken,
                // so Message and _originalMessage start equal and cancel starts disabled. For
                // example, a message with a leading space and two trailing NUL characters is
                // stored without all three.
                _claimMessageDataContract.Message = RemoveInvalidCharacters(_claimMessageDataContract.Message);
                _originalMessage = _claimMessageDataContract.Message;

                // Reads only the contract's validation list, not the message text.
                ExtractValidationMessages();
            }

            // SendClaimCommand has no CanExecute check. CancelChangesCommand is enabled only while
            // Message differs from the saved original, and the Message setter re-queries it on
            // every real change.
            this.SendClaimCommand = new DelegateCommand(this.OnSendClaim);
            this.CancelChangesCommand = new DelegateCommand(
                this.CancelChanges,
                this.CancelChangesCanExecute);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="CommunicationPreviewRequestViewModel"/> class.
        /// </summary>
        ~CommunicationPreviewRequestViewModel()
        {
            this.Dispose();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the CPHA helper.
        /// </summary>
        /// <value>The CPHA helper.</value>
        private CphaHelper CphaHelper
        {
            get
            {
                // The first access runs the factory passed to the constructor; later accesses
                // reuse that same instance.
                return this._cphaHelper.Value;
            }
        }

        /// <summary>
        /// Gets the MCIP helper.
        /// </summary>
        /// <value>The MCIP helper.</value>
        private McipHelper McipHelper
        {
            get
            {
                return this._mcipHelper.Value;
            }
        }

        /// <summary>
        /// Fixed title from the module's resources; it does not depend on the claim.
        /// </summary>
        public string WindowTitle
        {
            get
            {
                return Global.TitleCommunicationRequestPreview;
            }
        }

        /// <summary>
        /// Removes the surrounding white space and null characters from the message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>The cleaned message.</returns>
        private string RemoveInvalidCharacters(string message)
        {
            // Null and empty input is returned unchanged. Otherwise whitespace is trimmed first
            // and NUL characters second: a value with a leading space and two trailing NULs loses
            // the space in the first pass and the NULs in the second. Only the ends are trimmed;
            // characters inside the message stay.
            if (!string.IsNullOrEmpty(message))
            {
                return message.Trim().Trim((char)0x00);
            }

            return message;
        }

        /// <summary>
        /// Gets the validation messages.
        /// </summary>
        /// <value>The property messages.</value>
        public string ValidationMessages { get; set; }

        /// <summary>
        /// Extracts the validation messages.
        /// </summary>
        private void ExtractValidationMessages()
        {
            // Nothing to show when the list is null or empty, and ValidationMessages then stays
            // null.
            if (this._claimMessageDataContract.ValidationMessages == null || !this._claimMessageDataContract.ValidationMessages.Any())
            {
                return;
            }

            List<string> errorList = new List<string>();
            // Only Fatal and Warning entries are kept; other validation types are dropped here.
            var validationMessages = this._claimMessageDataContract.ValidationMessages.Where(vm => vm.ValidationType == ValidationType.Fatal || vm.ValidationType == ValidationType.Warning).ToList();
            if (validationMessages.Any())
            {
                // Every remaining entry is cast to CphaValidationMessage, and then only entries
                // with the FieldTooLong error are formatted. If none has that error,
                // ValidationMessages stays null even though fatal or warning entries exist.
                var cphaMessages = validationMessages.Cast<CphaValidationMessage>().Where(vm => vm.CphaError == CphaError.FieldTooLong).ToList();
                if (cphaMessages.Any())
                {
                    foreach (var msg in cphaMessages)
                    {
                        // Each line fills the resource format with the field name, the field value
                        // and the maximum length, in that order.
                        errorList.Add(string.Format(
                            ViewModels.Resources.CommunicationPreviewRequestViewModel.CphaFieldTooLongValidationMessage,
                            msg.CphaFieldResult.FieldName,
                            msg.CphaFieldResult.Field,
                            msg.MaxLength));
                    }
                
                    // Lines are joined with a newline, so two oversized fields show as two lines.
                    // The change is raised by hand because the auto-property does not notify on
                    // its own.
                    this.ValidationMessages = string.Join("\n", errorList);
                    this.RaisePropertyChanged(() => this.ValidationMessages);
                }
            }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get
            {
                // Returns null without a contract; otherwise it returns the contract's current
                // text, which the CPHA and MCIP editors keep rewriting.
                if (this._claimMessageDataContract == null)
                {
                    return null;
                }

                return this._claimMessageDataContract.Message;
            }

            set
            {
                // Setting the same text, or setting without a contract, does nothing: no
                // notification fires and the cancel command is not re-queried.
                if (this._claimMessageDataContract == null || value == this._claimMessageDataContract.Message)
                {
                    return;
                }

                this._claimMessageDataContract.Message = value;
                this.RaisePropertyChanged(() => this.Message);
                // Re-evaluates CancelChangesCanExecute, which compares the new text with
                // _originalMessage.
                this.CancelChangesCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the professional visibility.
        /// </summary>
        /// <value>The professional visibility.</value>
        public Visibility ProfessionalVisibility
        {
            get
            {
                // Hidden, not Collapsed, so the element keeps its layout space. Only a CPHA
                // license shows this part; a missing contract or any other license hides it.
                if (this._claimMessageDataContract == null)
                {
                    return Visibility.Hidden;
                }

                if (this._claimMessageDataContract.LicenseType != LicenseType.CPHA)
                {
                    return Visibility.Hidden;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets the MCIP visibility.
        /// </summary>
        /// <value>The MCIP visibility.</value>
        public Visibility McipVisibility
        {
            get
            {
                // Same rule as ProfessionalVisibility, but only an MCIP license shows this part.
                if (this._claimMessageDataContract == null)
                {
                    return Visibility.Hidden;
                }

                if (this._claimMessageDataContract.LicenseType != LicenseType.MCIP)
                {
                    return Visibility.Hidden;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets the license.
        /// </summary>
        /// <value>The license.</value>
        public string License
        {
            get
            {
                if (this._claimMessageDataContract != null)
                {
                    // Returns the enum member name, so a CPHA license shows as CPHA.
                    return this._claimMessageDataContract.LicenseType.ToString();
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the system message.
        /// </summary>
        /// <value>The system message.</value>
        public string SystemMessage
        {
            get
            {
                if (this._claimMessageDataContract != null)
                {
                    return this._claimMessageDataContract.ExternalSystemMessage.ToString();
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the send claim command.
        /// </summary>
        /// <value>The send claim command.</value>
        public DelegateCommand SendClaimCommand { get; private set; }

        /// <summary>
        /// Gets the cancel changes command.
        /// </summary>
        /// <value>The cancel changes command.</value>
        public DelegateCommand CancelChangesCommand { get; private set; }

        /// <summary>
        /// Gets or sets the close command.
        /// </summary>
        /// <value>The close command.</value>
        public DelegateCommand CloseCommand { get; set; }

        #endregion

        #region Command Methods

        /// <summary>
        /// Handles the Execute method on the SendClaimCommand object.
        /// </summary>
        private void OnSendClaim()
        {
            // This only runs CloseCommand when the host has set it, and does nothing otherwise.
            // The edited text is already on the shared contract through Message.
            if (this.CloseCommand != null)
            {
                this.CloseCommand.Execute();
            }
        }

        /// <summary>
        /// Handles the CanExecute method on the <see cref="CancelChangesCommand"/> object.
        /// </summary>
        /// <returns><c>True</c> if the cancel changes command can execute, otherwise <c>false</c>.</returns>
        private bool CancelChangesCanExecute()
        {
            // Ordinal string comparison, so any change, even whitespace, enables cancel. Making an
            // edit and then typing the old text back disables it again.
            return this.Message != this._originalMessage;
        }

        /// <summary>
        /// Cancels any changes made to the model.
        /// </summary>
        public void CancelChanges()
        {
            // Message is restored first because PopulateCphaProperties and GenerateRamqTextBox
            // both re-read the contract's message, so they reload the editors from the original
            // text. Each returns early unless its license type matches, so at most one of them
            // does any work.
            this.Message = this._originalMessage;
            this.PopulateCphaProperties();
            this.GenerateRamqTextBox();

            // Notifies even when the setter above found nothing to change.
            this.RaisePropertyChanged(() => this.Message);
        }

        #endregion

        #region CPHA message properties

        /// <summary>
        /// Every set immediately tries to parse the text into Message. Text that fails to parse is
        /// kept here, but Message keeps its previous value.
        /// </summary>
        public string RamqMessage
        {
            get { return this._ramqMessage; }
            set
            {
                this._ramqMessage = value;
                this.RaisePropertyChanged(() => this.RamqMessage);
                this.UpdateRamqMessage();
            }
        }

        /// <summary>
        /// Pattern shared by every CPHA field property below: store the value, notify, then rebuild
        /// the whole message from all fields. There is no equality check, so even an unchanged
        /// value triggers a full rebuild. PopulateCphaProperties writes the backing fields directly
        /// to avoid these rebuilds while loading.
        /// </summary>
        public string A0101Bin
        {
            get { return this._a0101Bin; }
            set
            {
                this._a0101Bin = value;
                this.RaisePropertyChanged(() => this.A0101Bin);
                this.UpdateCphaMessage();
            }
        }

        public string A0203VersionNumber
        {
            get { return this._a0203VersionNumber; }
            set
            {
                this._a0203VersionNumber = value;
                this.RaisePropertyChanged(() => this.A0203VersionNumber);
                this.UpdateCphaMessage();
            }
        }

        /// <summary>
        /// The grid shows this field read-only, but setting it from code still rebuilds the
        /// message.
        /// </summary>
        public string A0303TransactionCode
        {
            get { return this._a0303TransactionCode; }
            set
            {
                this._a0303TransactionCode = value;
                this.RaisePropertyChanged(() => this.A0303TransactionCode);
                this.UpdateCphaMessage();
            }
        }

        public string A0403ProviderSoftwareId
        {
            get { return this._a0403ProviderSoftwareId; }
            set
            {
                this._a0403ProviderSoftwareId = value;
                this.RaisePropertyChanged(() => this.A0403ProviderSoftwareId);
                this.UpdateCphaMessage();
            }
        }

        public string A0503ProviderSoftwareVersion
        {
            get { return this._a0503ProviderSoftwareVersion; }
            set
            {
                this._a0503ProviderSoftwareVersion = value;
                this.RaisePropertyChanged(() => this.A0503ProviderSoftwareVersion);
                this.UpdateCphaMessage();
            }
        }

        public string A0703ActiveDeviceId
        {
            get { return this._a0703ActiveDeviceId; }
            set
            {
                this._a0703ActiveDeviceId = value;
                this.RaisePropertyChanged(() => this.A0703ActiveDeviceId);
                this.UpdateCphaMessage();
            }
        }

        public string B2103PharmacyIdCode
        {
            get { return this._b2103PharmacyIdCode; }
            set
            {
                this._b2103PharmacyIdCode = value;
                this.RaisePropertyChanged(() => this.B2103PharmacyIdCode);
                this.UpdateCphaMessage();
            }
        }

        public string B2203ProviderTransactionDate
        {
            get { return this._b2203ProviderTransactionDate; }
            set
            {
                this._b2203ProviderTransactionDate = value;
                this.RaisePropertyChanged(() => this.B2203ProviderTransactionDate);
                this.UpdateCphaMessage();
            }
        }

        public string B2303TraceNumber
        {
            get { return this._b2303TraceNumber; }
            set
            {
                this._b2303TraceNumber = value;
                this.RaisePropertyChanged(() => this.B2303TraceNumber);
                this.UpdateCphaMessage();
            }
        }

        public string C3003CarrierId
        {
            get { return this._c3003CarrierId; }
            set
            {
                this._c3003CarrierId = value;
                this.RaisePropertyChanged(() => this.C3003CarrierId);
                this.UpdateCphaMessage();
            }
        }

        public string C3103GroupNumberOrCode
        {
            get { return this._c3103GroupNumberOrCode; }
            set
            {
                this._c3103GroupNumberOrCode = value;
                this.RaisePropertyChanged(() => this.C3103GroupNumberOrCode);
                this.UpdateCphaMessage();
            }
        }

        public string C3203ClientIdOrCode
        {
            get { return this._c3203ClientIdOrCode; }
            set
            {
                this._c3203ClientIdOrCode = value;
                this.RaisePropertyChanged(() => this.C3203ClientIdOrCode);
                this.UpdateCphaMessage();
            }
        }

        public string C3301PatientCode
        {
            get { return this._c3301PatientCode; }
            set
            {
                this._c3301PatientCode = value;
                this.RaisePropertyChanged(() => this.C3301PatientCode);
                this.UpdateCphaMessage();
            }
        }

        public string C3401PatientBirthDate
        {
            get { return this._c3401PatientBirthDate; }
            set
            {
                this._c3401PatientBirthDate = value;
                this.RaisePropertyChanged(() => this.C3401PatientBirthDate);
                this.UpdateCphaMessage();
            }
        }

        public string C3503CardholderIdentity
        {
            get { return this._c3503CardholderIdentity; }
            set
            {
                this._c3503CardholderIdentity = value;
                this.RaisePropertyChanged(() => this.C3503CardholderIdentity);
                this.UpdateCphaMessage();
            }
        }

        public string C3603Relationship
        {
            get { return this._c3603Relationship; }
            set
            {
                this._c3603Relationship = value;
                this.RaisePropertyChanged(() => this.C3603Relationship);
                this.UpdateCphaMessage();
            }
        }

        public string C3701PatientFirstName
        {
            get { return this._c3701PatientFirstName; }
            set
            {
                this._c3701PatientFirstName = value;
                this.RaisePropertyChanged(() => this.C3701PatientFirstName);
                this.UpdateCphaMessage();
            }
        }

        public string C3801PatientLastName
        {
            get { return this._c3801PatientLastName; }
            set
            {
                this._c3801PatientLastName = value;
                this.RaisePropertyChanged(() => this.C3801PatientLastName);
                this.UpdateCphaMessage();
            }
        }

        public string C3903ProvincialHealthCareIdCode
        {
            get { return this._c3903ProvincialHealthCareIdCode; }
            set
            {
                this._c3903ProvincialHealthCareIdCode = value;
                this.RaisePropertyChanged(() => this.C3903ProvincialHealthCareIdCode);
                this.UpdateCphaMessage();
            }
        }

        public string C4003PatientGender
        {
            get { return this._c4003PatientGender; }
            set
            {
                this._c4003PatientGender = value;
                this.RaisePropertyChanged(() => this.C4003PatientGender);
                this.UpdateCphaMessage();
            }
        }

        public string D5003MedicalReasonReference
        {
            get { return this._d5003MedicalReasonReference; }
            set
            {
                this._d5003MedicalReasonReference = value;
                this.RaisePropertyChanged(() => this.D5003MedicalReasonReference);
                this.UpdateCphaMessage();
            }
        }

        public string D5103MedicalConditionReasonForUse
        {
            get { return this._d5103MedicalConditionReasonForUse; }
            set
            {
                this._d5103MedicalConditionReasonForUse = value;
                this.RaisePropertyChanged(() => this.D5103MedicalConditionReasonForUse);
                this.UpdateCphaMessage();
            }
        }

        public string D5203NewRefillCode
        {
            get { return this._d5203NewRefillCode; }
            set
            {
                this._d5203NewRefillCode = value;
                this.RaisePropertyChanged(() => this.D5203NewRefillCode);
                this.UpdateCphaMessage();
            }
        }

        public string D5303OriginalRxNumber
        {
            get { return this._d5303OriginalRxNumber; }
            set
            {
                this._d5303OriginalRxNumber = value;
                this.RaisePropertyChanged(() => this.D5303OriginalRxNumber);
                this.UpdateCphaMessage();
            }
        }

        public string D5403RefillAuthorizations
        {
            get { return this._d5403RefillAuthorizations; }
            set
            {
                this._d5403RefillAuthorizations = value;
                this.RaisePropertyChanged(() => this.D5403RefillAuthorizations);
                this.UpdateCphaMessage();
            }
        }

        public string D5503CurrentRxNumber
        {
            get { return this._d5503CurrentRxNumber; }
            set
            {
                this._d5503CurrentRxNumber = value;
                this.RaisePropertyChanged(() => this.D5503CurrentRxNumber);
                this.UpdateCphaMessage();
            }
        }

        public string D5603Din
        {
            get { return this._d5603Din; }
            set
            {
                this._d5603Din = value;
                this.RaisePropertyChanged(() => this.D5603Din);
                this.UpdateCphaMessage();
            }
        }

        public string D5703SpecialServiceCode
        {
            get { return this._d5703SpecialServiceCode; }
            set
            {
                this._d5703SpecialServiceCode = value;
                this.RaisePropertyChanged(() => this.D5703SpecialServiceCode);
                this.UpdateCphaMessage();
            }
        }

        public string D5803Quantity
        {
            get { return this._d5803Quantity; }
            set
            {
                this._d5803Quantity = value;
                this.RaisePropertyChanged(() => this.D5803Quantity);
                this.UpdateCphaMessage();
            }
        }

        public string D5902DaysSupply
        {
            get { return this._d5902DaysSupply; }
            set
            {
                this._d5902DaysSupply = value;
                this.RaisePropertyChanged(() => this.D5902DaysSupply);
                this.UpdateCphaMessage();
            }
        }

        public string D6003PrescriberIdReference
        {
            get { return this._d6003PrescriberIdReference; }
            set
            {
                this._d6003PrescriberIdReference = value;
                this.RaisePropertyChanged(() => this.D6003PrescriberIdReference);
                this.UpdateCphaMessage();
            }
        }

        public string D6103PrescriberId
        {
            get { return this._d6103PrescriberId; }
            set
            {
                this._d6103PrescriberId = value;
                this.RaisePropertyChanged(() => this.D6103PrescriberId);
                this.UpdateCphaMessage();
            }
        }

        public string D6203ProductSelection
        {
            get { return this._d6203ProductSelection; }
            set
            {
                this._d6203ProductSelection = value;
                this.RaisePropertyChanged(() => this.D6203ProductSelection);
                this.UpdateCphaMessage();
            }
        }

        public string D6303UnlistedCompound
        {
            get { return this._d6303UnlistedCompound; }
            set
            {
                this._d6303UnlistedCompound = value;
                this.RaisePropertyChanged(() => this.D6303UnlistedCompound);
                this.UpdateCphaMessage();
            }
        }

        public string D6403SpecialAuthorizationNumberOrCode
        {
            get { return this._d6403SpecialAuthorizationNumberOrCode; }
            set
            {
                this._d6403SpecialAuthorizationNumberOrCode = value;
                this.RaisePropertyChanged(() => this.D6403SpecialAuthorizationNumberOrCode);
                this.UpdateCphaMessage();
            }
        }

        public string D6503InterventionExceptionCodes
        {
            get { return this._d6503InterventionExceptionCodes; }
            set
            {
                this._d6503InterventionExceptionCodes = value;
                this.RaisePropertyChanged(() => this.D6503InterventionExceptionCodes);
                this.UpdateCphaMessage();
            }
        }

        public string D6603DrugCost
        {
            get { return this._d6603DrugCost; }
            set
            {
                this._d6603DrugCost = value;
                this.RaisePropertyChanged(() => this.D6603DrugCost);
                this.UpdateCphaMessage();
            }
        }

        public string D6703CostUpcharge
        {
            get { return this._d6703CostUpcharge; }
            set
            {
                this._d6703CostUpcharge = value;
                this.RaisePropertyChanged(() => this.D6703CostUpcharge);
                this.UpdateCphaMessage();
            }
        }

        public string D6803ProfessionalFee
        {
            get { return this._d6803ProfessionalFee; }
            set
            {
                this._d6803ProfessionalFee = value;
                this.RaisePropertyChanged(() => this.D6803ProfessionalFee);
                this.UpdateCphaMessage();
            }
        }

        public string D7003CompoundingCharge
        {
            get { return this._d7003CompoundingCharge; }
            set
            {
                this._d7003CompoundingCharge = value;
                this.RaisePropertyChanged(() => this.D7003CompoundingCharge);
                this.UpdateCphaMessage();
            }
        }

        public string D7103CompoundingTime
        {
            get { return this._d7103CompoundingTime; }
            set
            {
                this._d7103CompoundingTime = value;
                this.RaisePropertyChanged(() => this.D7103CompoundingTime);
                this.UpdateCphaMessage();
            }
        }

        public string D7203SpecialServicesFee
        {
            get { return this._d7203SpecialServicesFee; }
            set
            {
                this._d7203SpecialServicesFee = value;
                this.RaisePropertyChanged(() => this.D7203SpecialServicesFee);
                this.UpdateCphaMessage();
            }
        }

        public string D7503PreviouslyPaid
        {
            get { return this._d7503PreviouslyPaid; }
            set
            {
                this._d7503PreviouslyPaid = value;
                this.RaisePropertyChanged(() => this.D7503PreviouslyPaid);
                this.UpdateCphaMessage();
            }
        }

        public string D7603PharmacistId
        {
            get { return this._d7603PharmacistId; }
            set
            {
                this._d7603PharmacistId = value;
                this.RaisePropertyChanged(() => this.D7603PharmacistId);
                this.UpdateCphaMessage();
            }
        }

        public string D7703AdjudicationDate
        {
            get { return this._d7703AdjudicationDate; }
            set
            {
                this._d7703AdjudicationDate = value;
                this.RaisePropertyChanged(() => this.D7703AdjudicationDate);
                this.UpdateCphaMessage();
            }
        }

        /// <summary>
        /// Separate from D7703AdjudicationDate; each adjudication date feeds only its own section.
        /// </summary>
        public string F9003AdjudicationDate
        {
            get { return this._f9003AdjudicationDate; }
            set
            {
                this._f9003AdjudicationDate = value;
                this.RaisePropertyChanged(() => this.F9003AdjudicationDate);
                this.UpdateCphaMessage();
            }
        }

        public string F9103BeginningOfRecord
        {
            get { return this._f9103BeginningOfRecord; }
            set
            {
                this._f9103BeginningOfRecord = value;
                this.RaisePropertyChanged(() => this.F9103BeginningOfRecord);
                this.UpdateCphaMessage();
            }
        }

        public string F9203EndOfRecord
        {
            get { return this._f9203EndOfRecord; }
            set
            {
                this._f9203EndOfRecord = value;
                this.RaisePropertyChanged(() => this.F9203EndOfRecord);
                this.UpdateCphaMessage();
            }
        }

        /// <summary>
        /// Runs from the RamqMessage setter and creates McipHelper on first use. Unlike the CPHA
        /// path, which rebuilds from many fields, this path replaces Message in one step from a
        /// single text.
        /// </summary>
        public void UpdateRamqMessage()
        {
            string cphaMessage;
            // The RAMQ text is parsed back into the message format, and a successful result replaces
            // Message. While editing, the text box is therefore the source of the message.
            if (!this.McipHelper.TryParse(this.RamqMessage, out cphaMessage, true))
            {
                // After a failed parse Message keeps its last good value, so text that is only
                // partly typed does not change the claim.
                return;
            }

            // Ramq becomes the official message

             this.Message = RemoveInvalidCharacters(cphaMessage);
        }

        /// <summary>
        /// Rebuilds Message from the current text and the view-model fields. Message must be
        /// non-null here, since it is both cut and parsed.
        /// </summary>
        public void UpdateCphaMessage()
        {
            // Keeps everything up to and including the first ']' as a prefix. For "AB]xyz",
            // IndexOf gives 2, the length is 2 + 1 = 3 and the prefix is "AB]". With no ']',
            // IndexOf gives -1, the length is 0 and the prefix is empty.
            var ramqMessage = this.Message.Substring(0, this.Message.IndexOf(']') + 1);

            // Sections are parsed from the current Message, so any field not set below is left as
            // parsed. Serialized sections are appended in the order GetCphaSections yields them,
            // and an object of none of the five handled types is not appended.
            foreach (var cpha in this.CphaHelper.GetCphaSections(this.Message))
            {
                var section = cpha as CphaSectionA;
                if (section != null)
                {
                    // Section A takes its six values from the A properties. The same six also go
                    // into section F below, so one edit updates both sections.
                    section.A0101Bin.SetValue(this.A0101Bin);
                    section.A0203VersionNumber.SetValue(this.A0203VersionNumber);
                    section.A0303TransactionCode.SetValue(this.A0303TransactionCode);
                    section.A0403ProviderSoftwareId.SetValue(this.A0403ProviderSoftwareId);
                    section.A0503ProviderSoftwareVersion.SetValue(this.A0503ProviderSoftwareVersion);
                    section.A0703ActiveDeviceId.SetValue(this.A0703ActiveDeviceId);

                    ramqMessage += section.ToMessage();
                }

                var sectionB = cpha as CphaSectionB;
                if (sectionB != null)
                {
                    sectionB.B2103PharmacyIdCode.SetValue(this.B2103PharmacyIdCode);
                    sectionB.B2203ProviderTransactionDate.SetValue(this.B2203ProviderTransactionDate);
                    sectionB.B2303TraceNumber.SetValue(this.B2303TraceNumber);

                    ramqMessage += sectionB.ToMessage();
                }

                var sectionC = cpha as CphaSectionC;
                if (sectionC != null)
                {
                    sectionC.C3003CarrierId.SetValue(this.C3003CarrierId);
                    sectionC.C3103GroupNumberOrCode.SetValue(this.C3103GroupNumberOrCode);
                    sectionC.C3203ClientIdOrCode.SetValue(this.C3203ClientIdOrCode);
                    sectionC.C3301PatientCode.SetValue(this.C3301PatientCode);
                    sectionC.C3401PatientBirthDate.SetValue(this.C3401PatientBirthDate);
                    sectionC.C3503CardholderIdentity.SetValue(this.C3503CardholderIdentity);
                    sectionC.C3603Relationship.SetValue(this.C3603Relationship);
                    sectionC.C3701PatientFirstName.SetValue(this.C3701PatientFirstName);
                    sectionC.C3801PatientLastName.SetValue(this.C3801PatientLastName);
                    sectionC.C3903ProvincialHealthCareIdCode.SetValue(this.C3903ProvincialHealthCareIdCode);
                    sectionC.C4003PatientGender.SetValue(this.C4003PatientGender);

                    ramqMessage += sectionC.ToMessage();
                }

                var sectionD = cpha as CphaSectionD;
                if (sectionD != null)
                {
                    // The D properties feed only this section.
                    sectionD.D5003MedicalReasonReference.SetValue(this.D5003MedicalReasonReference);
                    sectionD.D5103MedicalConditionReasonForUse.SetValue(this.D5103MedicalConditionReasonForUse);
                    sectionD.D5203NewRefillCode.SetValue(this.D5203NewRefillCode);
                    sectionD.D5303OriginalRxNumber.SetValue(this.D5303OriginalRxNumber);
                    sectionD.D5403RefillAuthorizations.SetValue(this.D5403RefillAuthorizations);
                    sectionD.D5503CurrentRxNumber.SetValue(this.D5503CurrentRxNumber);
                    sectionD.D5603Din.SetValue(this.D5603Din);
                    sectionD.D5703SpecialServiceCode.SetValue(this.D5703SpecialServiceCode);
                    sectionD.D5803Quantity.SetValue(this.D5803Quantity);
                    sectionD.D5902DaysSupply.SetValue(this.D5902DaysSupply);
                    sectionD.D6003PrescriberIdReference.SetValue(this.D6003PrescriberIdReference);
                    sectionD.D6103PrescriberId.SetValue(this.D6103PrescriberId);
                    sectionD.D6203ProductSelection.SetValue(this.D6203ProductSelection);
                    sectionD.D6303UnlistedCompound.SetValue(this.D6303UnlistedCompound);
                    sectionD.D6403SpecialAuthorizationNumberOrCode.SetValue(this.D6403SpecialAuthorizationNumberOrCode);
                    sectionD.D6503InterventionExceptionCodes.SetValue(this.D6503InterventionExceptionCodes);
                    sectionD.D6603DrugCost.SetValue(this.D6603DrugCost);
                    sectionD.D6703CostUpcharge.SetValue(this.D6703CostUpcharge);
                    sectionD.D6803ProfessionalFee.SetValue(this.D6803ProfessionalFee);
                    sectionD.D7003CompoundingCharge.SetValue(this.D7003CompoundingCharge);
                    sectionD.D7103CompoundingTime.SetValue(this.D7103CompoundingTime);
                    sectionD.D7203SpecialServicesFee.SetValue(this.D7203SpecialServicesFee);
                    sectionD.D7503PreviouslyPaid.SetValue(this.D7503PreviouslyPaid);
                    sectionD.D7603PharmacistId.SetValue(this.D7603PharmacistId);
                    sectionD.D7703AdjudicationDate.SetValue(this.D7703AdjudicationDate);

                    ramqMessage += sectionD.ToMessage();
                }

                var sectionF = cpha as CphaSectionF;
                if (sectionF != null)
                {
                    // Section F repeats the A and B values and the first two C values, then adds
                    // its own three F values.
                    sectionF.A0101Bin.SetValue(this.A0101Bin);
                    sectionF.A0203VersionNumber.SetValue(this.A0203VersionNumber);
                    sectionF.A0303TransactionCode.SetValue(this.A0303TransactionCode);
                    sectionF.A0403ProviderSoftwareId.SetValue(this.A0403ProviderSoftwareId);
                    sectionF.A0503ProviderSoftwareVersion.SetValue(this.A0503ProviderSoftwareVersion);
                    sectionF.A0703ActiveDeviceId.SetValue(this.A0703ActiveDeviceId);
                    sectionF.B2103PharmacyIdCode.SetValue(this.B2103PharmacyIdCode);
                    sectionF.B2203ProviderTransactionDate.SetValue(this.B2203ProviderTransactionDate);
                    sectionF.B2303TraceNumber.SetValue(this.B2303TraceNumber);
                    sectionF.C3003CarrierId.SetValue(this.C3003CarrierId);
                    sectionF.C3103GroupNumberOrCode.SetValue(this.C3103GroupNumberOrCode);
                    sectionF.F9003AdjudicationDate.SetValue(this.F9003AdjudicationDate);
                    sectionF.F9103BeginningOfRecord.SetValue(this.F9103BeginningOfRecord);
                    sectionF.F9203EndOfRecord.SetValue(this.F9203EndOfRecord);

                    ramqMessage += sectionF.ToMessage();
                }
            }

            // The rebuilt text is trimmed like the constructor input and assigned through the
            // setter, which notifies and re-queries cancel. The setter does not call back into
            // this method, so there is no loop.
            this.Message = RemoveInvalidCharacters(ramqMessage);
        }

        /// <summary>
        /// Fills the MCIP editor from the contract's message. It does nothing for other licenses or
        /// when there is no contract.
        /// </summary>
        public void GenerateRamqTextBox()
        {
            if (this._claimMessageDataContract == null || this._claimMessageDataContract.LicenseType != LicenseType.MCIP)
            {
                return;
            }

            string originalMcipMessage;
            // The out value is used whether or not TryParse reports success. The last argument is
            // false here and true in UpdateRamqMessage.
            this.McipHelper.TryParse(this._claimMessageDataContract.Message, out originalMcipMessage, false);
            // Written to the backing field, not the property, so loading the text does not parse
            // it straight back into Message.
            this._ramqMessage = originalMcipMessage;

            // Notifies by hand because the setter was bypassed.
            this.RaisePropertyChanged(() => this.RamqMessage);
        }

        /// <summary>
        /// Generates the CPHA grid.
        /// </summary>
        /// <param name="grid">The grid.</param>
        public void GenerateCphaGrid(Grid grid)
        {
            // Builds the CPHA editor into the given grid; other licenses leave the grid untouched.
            if (this._claimMessageDataContract == null || this._claimMessageDataContract.LicenseType != LicenseType.CPHA)
            {
                return;
            }

            // Star widths of 1, 1 and 0.5 split the width 2:2:1, so a 500-pixel grid gives columns
            // of 200, 200 and 100. Only the first two columns receive children here.
            var firstColumn = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
            var secondColumn = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
            var thirdColumn = new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) };
            
            // Columns and rows are appended to whatever the grid already has, so the grid is
            // expected to start empty.
            grid.ColumnDefinitions.Add(firstColumn);
            grid.ColumnDefinitions.Add(secondColumn);
            grid.ColumnDefinitions.Add(thirdColumn);
            var fieldDictionary = this.CphaHelper.GetFields(_claimMessageDataContract.Message);
            // One auto-height row per field, in the dictionary's enumeration order, which the loop
            // below follows with currentRow.
            foreach (var rowDefinition in fieldDictionary.Select(field => new RowDefinition { Height = GridLength.Auto }))
            {
                grid.RowDefinitions.Add(rowDefinition);
            }

            var currentRow = 0;
            // Only public properties are returned, so the private helper properties never match a
            // field name.
            var viewModelProperties = this.GetType().GetProperties();

            foreach (var @field in fieldDictionary)
            {
                var name = @field.Key;
                
                // Column 0 holds the field key as a plain label.
                var fieldNameLabel = new TextBlock();
                fieldNameLabel.SetValue(Grid.RowProperty, currentRow);
                fieldNameLabel.SetValue(Grid.ColumnProperty, 0);
                fieldNameLabel.Text = name;
                grid.Children.Add(fieldNameLabel);

                var fieldValueTextBox = new TextBox();
                fieldValueTextBox.SetValue(Grid.RowProperty, currentRow);
                fieldValueTextBox.SetValue(Grid.ColumnProperty, 1);
                
                // A field whose key equals a view-model property name becomes editable. The match
                // is exact and case-sensitive.
                var propertyInfo = viewModelProperties.SingleOrDefault(p => p.Name == name);
                if (propertyInfo != null)
                {
                    // The binding has no explicit source, so it resolves against the text box's
                    // inherited DataContext, which must be this view model for edits to arrive
                    // here. The PropertyChanged trigger sends each keystroke to the setter, which
                    // rebuilds the whole message.
                    var binding = new Binding(propertyInfo.Name) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };

                    fieldValueTextBox.SetBinding(TextBox.TextProperty, binding);
                    
                    // The transaction code stays visible but cannot be typed over.
                    if (propertyInfo.Name == "A0303TransactionCode")
                    {
                        fieldValueTextBox.SetValue(TextBoxBase.IsReadOnlyProperty, true);
                    }
                }
                else
                {
                    // A field with no matching property shows its parsed value once, read-only and
                    // unbound, so later changes to the message do not reach it.
                    fieldValueTextBox.Text = @field.Value;
                    fieldValueTextBox.SetValue(TextBoxBase.IsReadOnlyProperty, true);
                }

                grid.Children.Add(fieldValueTextBox);

                currentRow++;
            }

            // Fills the backing fields only after the bindings exist. Its all-properties
            // notification then pushes the values into the new text boxes.
            this.PopulateCphaProperties();
        }

        /// <summary>
        /// Populates the CPHA properties.
        /// </summary>
        private void PopulateCphaProperties()
        {
            // CPHA only, like GenerateCphaGrid.
            if (this._claimMessageDataContract == null || this._claimMessageDataContract.LicenseType != LicenseType.CPHA)
            {
                return;
            }

            // Parses the contract's current message, so after CancelChanges this reloads the
            // restored original.
            var fieldDictionary = this.CphaHelper.GetFields(this._claimMessageDataContract.Message);
            var propertyInfos = this.GetType().GetProperties();
            // Non-public instance fields, which include the underscore backing fields declared at
            // the top.
            var privateFields = this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            foreach (var @field in fieldDictionary)
            {
                var name = @field.Key;
                var propertyInfo = propertyInfos.SingleOrDefault(p => p.Name == name);
                if (propertyInfo != null)
                {
                    // Example: D5902DaysSupply becomes _d5902DaysSupply.
                    var privatePropertyName = "_" + propertyInfo.Name.Substring(0, 1).ToLower() + propertyInfo.Name.Substring(1);
                    // A property with no field of the derived name is skipped; Message, for
                    // example, would map to _message, which is not declared.
                    var privateField = privateFields.SingleOrDefault(p => p.Name == privatePropertyName);

                    if (privateField != null)
                    {
                        // Writing the field bypasses the setter. Otherwise loading would call
                        // UpdateCphaMessage once per field while the remaining fields were still
                        // unset.
                        privateField.SetValue(this, @field.Value);
                    }
                }
            }

            // An empty property name tells WPF bindings that every property changed, so all bound
            // text boxes refresh in one pass.
            this.RaisePropertyChanged(string.Empty);
        }
        #endregion
    }
}
