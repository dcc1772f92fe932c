/*
 * Exposes, for the shell ribbon view, the text, command, unique id and key tip of each
 * prescription, EHR, patient portal and transfer button, and for some of them a visibility flag or
 * command parameter, all looked up in ButtonHardCodedCollection by a ButtonCommandEnum value or a
 * Guid. Every member is an expression-bodied property, so nothing is cached here: each read
 * repeats its lookup and each KeyTip read builds a new KeyTip object. The EHR group's visibility
 * drives both group row positions, so the EHR and patient portal groups always get different rows.
 * The patient portal group label also depends on an on-demand service in the application context.
 */
using System;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF.KeyTips;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    public partial class ShellRibbonMenuViewModel : CompositeViewModel
    {
        #region Delegated Properties and Commands

        #region Rx Move

        /// <summary>
        /// Like every KeyTip property here, this one takes the key sequence from the collection by
        /// the button's Guid, places the tool tip to the left and reuses the class-wide
        /// ToolTipHorizontalOffset, so changing that offset moves every tip at once.
        /// </summary>
        public KeyTip RxMoveKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxMoveUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Rx Move

        #region Delete Dispense

        /// <summary>
        /// Header text is looked up by enum value and passed through GetButtonText, while the
        /// command, id and key tip are looked up by Guid. This pairing repeats for every button
        /// below, and each enum value must name the same button as its Guid, or the label and the
        /// action will disagree.
        /// </summary>
        public StringDataContract RxDeleteDispenseHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxDeleteDispense));

        /// <summary>
        /// Returns whatever Prism CompositeCommand GetCommand gives for this Guid. Invoking it runs
        /// the child commands registered with it. This getter registers nothing.
        /// </summary>
        public CompositeCommand RxDeleteDispenseCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxDeleteDispenseUniqueId);

        /// <summary>
        /// Exposes the same Guid that the command and key tip lookups use, so the view can refer to
        /// this button by it.
        /// </summary>
        public Guid RxDeleteDispenseUniqueId => ButtonHardCodedCollection.RxDeleteDispenseUniqueId;

        /// <summary>
        /// A new KeyTip is built on each read, with the same placement and offset rules as the move
        /// key tip.
        /// </summary>
        public KeyTip RxDeleteDispenseKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxDeleteDispenseUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Delete Dispense

        #region Send Dispense to Account

        /// <summary>
        /// The text comes from the RxSendDispenseToAccount entry even though the other members use
        /// RxSendDispenseToAccountUniqueId. Keep the enum and the id pointing at the same button.
        /// </summary>
        public StringDataContract RxSendDispenseToAccountHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxSendDispenseToAccount));

        /// <summary>
        /// The command is looked up by the Guid, not by the enum value used for the header and
        /// visibility.
        /// </summary>
        public CompositeCommand RxSendDispenseToAccountCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxSendDispenseToAccountUniqueId);

        public Guid RxSendDispenseToAccountUniqueId => ButtonHardCodedCollection.RxSendDispenseToAccountUniqueId;

        public KeyTip RxSendDispenseToAccountKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxSendDispenseToAccountUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Read from the button entry's IsVisible on every get, keyed by the enum value like the
        /// header. The getter raises no change notification itself, so the view sees a new value
        /// only when the property is read again.
        /// </summary>
        public bool IsRxSendDispenseToAccountVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxSendDispenseToAccount).IsVisible;

        #endregion Send Dispense to Account

        #region Balance Owing

        /// <summary>
        /// Balance owing follows the enum-for-text and Guid-for-command pairing, so RxBalanceOwing
        /// and RxBalanceOwingUniqueId must point at one button.
        /// </summary>
        public StringDataContract RxBalanceOwingHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxBalanceOwing));

        public CompositeCommand RxBalanceOwingCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxBalanceOwingUniqueId);

        public Guid RxBalanceOwingUniqueId => ButtonHardCodedCollection.RxBalanceOwingUniqueId;

        public KeyTip RxBalanceOwingKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxBalanceOwingUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Balance Owing

        #region RxSignedOff

        /// <summary>
        /// Signed-off text comes from the RxSignedOff enum entry, and the command and key tip come
        /// from RxSignedOffUniqueId.
        /// </summary>
        public StringDataContract RxSignedOffHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxSignedOff));

        public CompositeCommand RxSignedOffCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxSignedOffUniqueId);

        public Guid RxSignedOffUniqueId => ButtonHardCodedCollection.RxSignedOffUniqueId;

        public KeyTip RxSignedOffKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxSignedOffUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion RxSignedOff

        #region Manage providers

        /// <summary>
        /// Manage provider text is looked up by enum value, and its command, id and key tip by
        /// RxManageProviderUniqueId.
        /// </summary>
        public StringDataContract RxManageProviderHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxManageProvider));

        public CompositeCommand RxManageProviderCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxManageProviderUniqueId);

        public Guid RxManageProviderUniqueId => ButtonHardCodedCollection.RxManageProviderUniqueId;

        public KeyTip RxManageProviderKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxManageProviderUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Manage providers

        #region Rx Ehr command group

        /// <summary>
        /// Group header text comes from the ButtonCommandGroup enum's string data contract rather
        /// than a button entry, so it does not pass through GetButtonText.
        /// </summary>
        public StringDataContract RxEhrCommandGroupHeader =>
            EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.Ehr);

        /// <summary>
        /// True when the collection reports a visible button in the Ehr group. Both
        /// RxEhrRowPosition and PatientPortalRowPosition are computed from this value.
        /// </summary>
        public bool IsRxEhrCommandGroupVisible => ButtonHardCodedCollection.HasAnyVisibleButtonInGroup(ButtonCommandGroup.Ehr);
        /// <summary>
        /// The EHR group gets row 0 when it has visible buttons and row 1 when it does not.
        /// PatientPortalRowPosition does the opposite: a visible EHR group gives EHR 0 and portal
        /// 1, and a hidden one gives EHR 1 and portal 0, so the two groups never share a row.
        /// </summary>
        public int RxEhrRowPosition => !IsRxEhrCommandGroupVisible
            ? 1
            : 0;

        #endregion Rx Ehr command group

        #region Rx Ehr Import Locally

        /// <summary>
        /// Text for importing an EHR prescription locally is looked up by the RxEhrImportLocally
        /// enum value, and its visibility uses that same entry.
        /// </summary>
        public StringDataContract RxEhrImportLocallyHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxEhrImportLocally));

        public CompositeCommand RxEhrImportLocallyCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxEhrImportLocallyUniqueId);

        public Guid RxEhrImportLocallyUniqueId => ButtonHardCodedCollection.RxEhrImportLocallyUniqueId;

        public KeyTip RxEhrImportLocallyKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxEhrImportLocallyUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Reads IsVisible from the same enum entry as the header on each get, so the flag and the
        /// label always describe one button entry.
        /// </summary>
        public bool IsRxEhrImportLocallyVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxEhrImportLocally).IsVisible;

        #endregion Rx Ehr Import Locally

        #region Rx Ehr Refuse To Dispense

        /// <summary>
        /// The refuse-to-dispense header comes from the RxEhrRefuseToDispense enum value, and the
        /// command and key tip from its Guid.
        /// </summary>
        public StringDataContract RxEhrRefuseToDispenseHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxEhrRefuseToDispense));

        public CompositeCommand RxEhrRefuseToDispenseCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxEhrRefuseToDispenseUniqueId);

        public Guid RxEhrRefuseToDispenseUniqueId => ButtonHardCodedCollection.RxEhrRefuseToDispenseUniqueId;

        public KeyTip RxEhrRefuseToDispenseKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxEhrRefuseToDispenseUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// The refuse-to-dispense visibility is read by enum value like its header, not by the Guid
        /// used for the command.
        /// </summary>
        public bool IsRxEhrRefuseToDispenseVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxEhrRefuseToDispense).IsVisible;

        #endregion Rx Ehr Refuse To Dispense

        #region Rx Ehr Submit Dispense

        /// <summary>
        /// The submit-dispense header, command, id and key tip follow the same enum-for-text and
        /// Guid-for-command pairing as the other EHR buttons.
        /// </summary>
        public StringDataContract RxEhrSubmitDispenseHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxEhrSubmitDispense));

        public CompositeCommand RxEhrSubmitDispenseCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxEhrSubmitDispenseUniqueId);

        public Guid RxEhrSubmitDispenseUniqueId => ButtonHardCodedCollection.RxEhrSubmitDispenseUniqueId;

        public KeyTip RxEhrSubmitDispenseKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxEhrSubmitDispenseUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Visibility of submit-dispense comes from the button entry's IsVisible, read again on
        /// every get.
        /// </summary>
        public bool IsRxEhrSubmitDispenseVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxEhrSubmitDispense).IsVisible;

        #endregion Rx Ehr Submit Dispense

        #region Rx Ehr Prescribe

        /// <summary>
        /// The prescribe button's text is looked up by RxEhrPrescribe, and its command by
        /// RxEhrPrescribeUniqueId.
        /// </summary>
        public StringDataContract RxEhrPrescribeHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxEhrPrescribe));

        public CompositeCommand RxEhrPrescribeCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxEhrPrescribeUniqueId);

        public Guid RxEhrPrescribeUniqueId => ButtonHardCodedCollection.RxEhrPrescribeUniqueId;

        public KeyTip RxEhrPrescribeKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxEhrPrescribeUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Prescribe visibility is read by enum value on each get, with no caching.
        /// </summary>
        public bool IsRxEhrPrescribeVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxEhrPrescribe).IsVisible;

        #endregion Rx Ehr Prescribe

        #region Rx Ehr Adapt Renew

        /// <summary>
        /// The adapt-renew button uses the RxEhrAdaptRenew enum value for text and visibility, and
        /// its Guid for command and key tip.
        /// </summary>
        public StringDataContract RxEhrAdaptRenewHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxEhrAdaptRenew));

        public CompositeCommand RxEhrAdaptRenewCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxEhrAdaptRenewUniqueId);

        public Guid RxEhrAdaptRenewUniqueId => ButtonHardCodedCollection.RxEhrAdaptRenewUniqueId;

        public KeyTip RxEhrAdaptRenewKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxEhrAdaptRenewUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Adapt-renew visibility is read fresh from the button entry on each get.
        /// </summary>
        public bool IsRxEhrAdaptRenewVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxEhrAdaptRenew).IsVisible;

        #endregion Rx Ehr Adapt Renew

        #region Rx PatientPortal command group

        /// <summary>
        /// When the PatientPortalPharmacyLink on-demand service is active, the group takes the
        /// PatientPortal group text; otherwise it takes the AIPCommandGroup text. The check against
        /// ViewModelFactory.ApplicationContext runs on every read, so the label follows the service
        /// state whenever it is read again.
        /// </summary>
        public StringDataContract PatientPortalCommandGroupHeader =>
            ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.PatientPortalPharmacyLink)
                ? EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.PatientPortal)
                : EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.AIPCommandGroup);

        /// <summary>
        /// Visibility always checks the PatientPortal group, whichever of the two labels the header
        /// shows.
        /// </summary>
        public bool IsPatientPortalCommandGroupVisible => ButtonHardCodedCollection.HasAnyVisibleButtonInGroup(ButtonCommandGroup.PatientPortal);

        /// <summary>
        /// Row 1 when the EHR group is visible, otherwise row 0. This is the complement of
        /// RxEhrRowPosition.
        /// </summary>
        public int PatientPortalRowPosition => IsRxEhrCommandGroupVisible
            ? 1
            : 0;

        #endregion Rx PatientPortal command group

        #region Rx PatientPortal Accept Request

        /// <summary>
        /// The accept-request header is looked up by enum value, and the command, parameter, id and
        /// key tip by RxPatientPortalAcceptRequestUniqueId.
        /// </summary>
        public StringDataContract RxPatientPortalAcceptRequestHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxPatientPortalAcceptRequest));

        public CompositeCommand RxPatientPortalAcceptRequestCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxPatientPortalAcceptRequestUniqueId);

        /// <summary>
        /// The portal accept, accept-without-refill and decline buttons also expose a command
        /// parameter. It is fetched by Guid from the collection, typed as object, and is there for
        /// the view to hand to the command.
        /// </summary>
        public object RxPatientPortalAcceptRequestCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.RxPatientPortalAcceptRequestUniqueId);

        public Guid RxPatientPortalAcceptRequestUniqueId => ButtonHardCodedCollection.RxPatientPortalAcceptRequestUniqueId;

        public KeyTip RxPatientPortalAcceptRequestKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxPatientPortalAcceptRequestUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Rx PatientPortal Accept Request

        #region Rx PatientPortal Accept Request Without Refill

        /// <summary>
        /// Accept-without-refill has its own enum value and Guid, separate from plain accept, so
        /// the two buttons keep distinct text, commands and parameters.
        /// </summary>
        public StringDataContract RxPatientPortalAcceptRequestWithoutRefillHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxPatientPortalAcceptRequestWithoutRefill));

        public CompositeCommand RxPatientPortalAcceptRequestWithoutRefillCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxPatientPortalAcceptRequestWithoutRefillUniqueId);

        /// <summary>
        /// Parameter for accept-without-refill, looked up by its own Guid rather than the plain
        /// accept request's.
        /// </summary>
        public object RxPatientPortalAcceptRequestWithoutRefillCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.RxPatientPortalAcceptRequestWithoutRefillUniqueId);

        public Guid RxPatientPortalAcceptRequestWithoutRefillUniqueId => ButtonHardCodedCollection.RxPatientPortalAcceptRequestWithoutRefillUniqueId;

        public KeyTip RxPatientPortalAcceptRequestWithoutRefillKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxPatientPortalAcceptRequestWithoutRefillUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Rx PatientPortal Accept Request Without Refill

        #region Rx PatientPortal Decline Request

        /// <summary>
        /// Decline-request text comes from the RxPatientPortalDeclineRequest enum entry through
        /// GetButtonText.
        /// </summary>
        public StringDataContract RxPatientPortalDeclineRequestHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxPatientPortalDeclineRequest));

        public CompositeCommand RxPatientPortalDeclineRequestCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxPatientPortalDeclineRequestUniqueId);

        /// <summary>
        /// Decline parameter, fetched by the decline Guid on every read.
        /// </summary>
        public object RxPatientPortalDeclineRequestCommandParameter =>
            ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.RxPatientPortalDeclineRequestUniqueId);

        public Guid RxPatientPortalDeclineRequestUniqueId => ButtonHardCodedCollection.RxPatientPortalDeclineRequestUniqueId;

        public KeyTip RxPatientPortalDeclineRequestKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxPatientPortalDeclineRequestUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Rx PatientPortal Decline Request

        #region Rx PatientPortal Print Refill Authorization

        /// <summary>
        /// Here the id is declared before the header. Property order has no effect on lookups or
        /// binding.
        /// </summary>
        public Guid RxPatientPortalPrintRefillAuthorizationUniqueId => ButtonHardCodedCollection.RxPatientPortalPrintRefillAuthorizationUniqueId;

        public StringDataContract RxPatientPortalPrintRefillAuthorizationHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxPatientPortalPrintRefillAuthorization));

        public CompositeCommand RxPatientPortalPrintRefillAuthorizationCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxPatientPortalPrintRefillAuthorizationUniqueId);

        public KeyTip RxPatientPortalPrintRefillAuthorizationKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxPatientPortalPrintRefillAuthorizationUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Print refill authorization visibility is read by enum value on each get, like the other
        /// per-button flags.
        /// </summary>
        public bool IsRxPatientPortalPrintRefillAuthorizationVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxPatientPortalPrintRefillAuthorization).IsVisible;

        #endregion Rx PatientPortal Print Refill Authorization

        #region Rx PatientPortal Add Clinical Service

        /// <summary>
        /// The add-clinical-service id is the Guid used by its command and key tip lookups below.
        /// </summary>
        public Guid RxPatientPortalAddClinicalServiceUniqueId => ButtonHardCodedCollection.RxPatientPortalAddClinicalServiceUniqueId;

        public StringDataContract RxPatientPortalAddClinicalServiceHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxPatientPortalAddClinicalService));

        public CompositeCommand RxPatientPortalAddClinicalServiceCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxPatientPortalAddClinicalServiceUniqueId);

        public KeyTip RxPatientPortalAddClinicalServiceKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxPatientPortalAddClinicalServiceUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Add-clinical-service visibility is read by enum value from the button entry.
        /// </summary>
        public bool IsRxPatientPortalAddClinicalServiceVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxPatientPortalAddClinicalService).IsVisible;

        #endregion Rx PatientPortal Add Clinical Service

        #region Rx PatientPortal Send Ready To Pickup

        /// <summary>
        /// The send-ready-to-pickup header comes from its enum value, and the command, id and key
        /// tip from RxPatientPortalSendReadyToPickupUniqueId.
        /// </summary>
        public StringDataContract RxPatientPortalSendReadyToPickupHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxPatientPortalSendReadyToPickup));

        public CompositeCommand RxPatientPortalSendReadyToPickupCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxPatientPortalSendReadyToPickupUniqueId);

        public Guid RxPatientPortalSendReadyToPickupUniqueId => ButtonHardCodedCollection.RxPatientPortalSendReadyToPickupUniqueId;

        public KeyTip RxPatientPortalSendReadyToPickupKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxPatientPortalSendReadyToPickupUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Ready-to-pickup visibility is read again from the button entry on each get.
        /// </summary>
        public bool IsRxPatientPortalSendReadyToPickupVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxPatientPortalSendReadyToPickup).IsVisible;

        #endregion Rx PatientPortal Send Ready To Pickup

        #region Transfer menu

        /// <summary>
        /// The transfer menu entry exposes an id, text, image path and key tip, but no command and
        /// no GetButtonText header.
        /// </summary>
        public Guid TransferMenuUniqueId => ButtonHardCodedCollection.TransferMenuUniqueId;

        /// <summary>
        /// Menu text is the string data contract for ButtonCommandType.Transfer, not a button
        /// entry's text.
        /// </summary>
        public StringDataContract TransferMenuText => EnumHelper<ButtonCommandType>.GetStringDataContract(ButtonCommandType.Transfer);

        /// <summary>
        /// Image path string returned by GetImage for the transfer menu's Guid.
        /// </summary>
        public string TransferMenuImagePath => ButtonHardCodedCollection.GetImage(ButtonHardCodedCollection.TransferMenuUniqueId);

        /// <summary>
        /// Unlike the button key tips, this returns the bare key sequence string, so it carries no
        /// tool tip placement or offset.
        /// </summary>
        public string TransferMenuKeyTip => ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.TransferMenuUniqueId);

        #region Transfer add group

        /// <summary>
        /// Add-group header text comes straight from the ButtonCommandGroup.TransferAdd enum
        /// string.
        /// </summary>
        public StringDataContract TransferAddCommandGroupHeader =>
            EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.TransferAdd);
        #endregion Transfer add group


        #region Transfer Out

        /// <summary>
        /// Transfer-out text is looked up by the TransferOut enum value, and its command and key
        /// tip by TransferOutUniqueId.
        /// </summary>
        public StringDataContract TransferOutHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TransferOut));

        public CompositeCommand TransferOutCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.TransferOutUniqueId);

        public Guid TransferOutUniqueId => ButtonHardCodedCollection.TransferOutUniqueId;

        public KeyTip TransferOutKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.TransferOutUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Transfer Out

        #region Transfer In

        /// <summary>
        /// The two transfer-in buttons, create new and add to existing, each have their own enum
        /// value and Guid, so their texts and commands never share a lookup key.
        /// </summary>
        public StringDataContract TransferInCreateNewRxHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TransferInCreateNewRx));

        public CompositeCommand TransferInCreateNewRxCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.TransferInCreateNewRxUniqueId);

        public Guid TransferInCreateNewRxUniqueId => ButtonHardCodedCollection.TransferInCreateNewRxUniqueId;

        public KeyTip TransferInCreateNewRxKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.TransferInCreateNewRxUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Add-to-existing transfer-in follows the same enum-for-text and Guid-for-command pairing.
        /// </summary>
        public StringDataContract TransferInAddToExistingRxHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TransferInAddToExistingRx));

        public CompositeCommand TransferInAddToExistingRxCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.TransferInAddToExistingRxUniqueId);

        public Guid TransferInAddToExistingRxUniqueId => ButtonHardCodedCollection.TransferInAddToExistingRxUniqueId;

        public KeyTip TransferInAddToExistingRxKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.TransferInAddToExistingRxUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Transfer In

        #region Transfer delete group

        /// <summary>
        /// Delete-group header text comes from ButtonCommandGroup.TransferDelete. The two regions
        /// below hold the delete buttons of this group.
        /// </summary>
        public StringDataContract TransferDeleteCommandGroupHeader =>
            EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.TransferDelete);

        #endregion Transfer delete group

        #region Transfer In

        /// <summary>
        /// Deletes a transfer in. Its enum value and Guid are TransferDeleteTransferIn ones,
        /// distinct from the transfer-in create buttons above.
        /// </summary>
        public StringDataContract TransferDeleteTransferInHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TransferDeleteTransferIn));

        public CompositeCommand TransferDeleteTransferInCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.TransferDeleteTransferInUniqueId);

        public Guid TransferDeleteTransferInUniqueId => ButtonHardCodedCollection.TransferDeleteTransferInUniqueId;

        public KeyTip TransferDeleteTransferInKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.TransferDeleteTransferInUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Transfer In

        #region Transfer Out

        /// <summary>
        /// Deletes a transfer out, keyed by TransferDeleteTransferOut values, distinct from the
        /// TransferOut button in the add group.
        /// </summary>
        public StringDataContract TransferDeleteTransferOutHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TransferDeleteTransferOut));

        public CompositeCommand TransferDeleteTransferOutCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.TransferDeleteTransferOutUniqueId);

        public Guid TransferDeleteTransferOutUniqueId => ButtonHardCodedCollection.TransferDeleteTransferOutUniqueId;

        public KeyTip TransferDeleteTransferOutKeyTip => new()
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.TransferDeleteTransferOutUniqueId),
            ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Transfer Out

        #endregion Transfer menu

        #region Professional Services menu

        /// <summary>
        /// Only the professional services menu's Guid is exposed here, read straight from the
        /// collection.
        /// </summary>
        public Guid ProfessionalServicesMenuUniqueId => ButtonHardCodedCollection.ProfessionalServicesMenuUniqueId;

        #endregion Professional Services menu

        #endregion Delegated Properties and Commands
    }
}
