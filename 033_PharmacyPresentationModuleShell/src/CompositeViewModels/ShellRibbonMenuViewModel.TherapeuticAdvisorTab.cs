/*
 * Supplies the ribbon bindings for the Professional Services sub-tab, the Therapeutic Advisor tab
 * and the Print tab as read-only computed properties. Each button is described by a set of getters
 * that look up one entry in ButtonHardCodedCollection. Header text and visibility are found
 * through GetButton with a ButtonCommandEnum value. Command, key tip and, for some buttons, a
 * command parameter are found through the button's Guid. Menu and group labels come instead from
 * EnumHelper over ButtonCommandType or ButtonCommandGroup, and some visibility getters also test
 * the active view key held by ViewModelFactory.ApplicationContext. Nothing is cached here, so
 * every read repeats the lookup and builds a fresh KeyTip where one is returned.
 */
#region

using System;
using System.Windows.Controls.Primitives;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF.KeyTips;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.ViewportManager;

#endregion

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    public partial class ShellRibbonMenuViewModel : CompositeViewModel
    {
        #region Professional Services SubTab

        /// <summary>
        /// Reads the IsVisible flag straight from the collection's entry for this button. The
        /// getter adds no view or context test of its own, so the button's visibility follows that
        /// entry alone.
        /// </summary>
        public bool IsProfessionalServicesClientSupportAfterHospitalizationVisible => ButtonHardCodedCollection
            .GetButton(ButtonCommandEnum.ProfessionalServicesClientSupportAfterHospitalization).IsVisible;

        /// <summary>
        /// The header is produced by GetButtonText from the entry looked up by ButtonCommandEnum,
        /// while the command and key tip below are looked up by Guid. The enum value and the Guid
        /// must therefore name the same button, or the label and the action would not match.
        /// </summary>
        public StringDataContract ProfessionalServicesEmergencyDrugAdministrationHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesEmergencyDrugAdministration));

        /// <summary>
        /// Returns whatever CompositeCommand ButtonHardCodedCollection.GetCommand yields for this
        /// button's Guid. The class keeps no reference of its own, so each read goes back to the
        /// collection.
        /// </summary>
        public CompositeCommand ProfessionalServicesEmergencyDrugAdministrationCommand => ButtonHardCodedCollection
            .GetCommand(ButtonHardCodedCollection.ProfessionalServicesEmergencyDrugAdministrationUniqueId);

        /// <summary>
        /// Re-exposes the Guid constant that keys this button's command and key-tip lookups, so
        /// bindings can identify the button by the same value the getters use.
        /// </summary>
        public Guid ProfessionalServicesEmergencyDrugAdministrationUniqueId =>
            ButtonHardCodedCollection.ProfessionalServicesEmergencyDrugAdministrationUniqueId;

        /// <summary>
        /// A new KeyTip is built on every read. It carries the key sequence stored for the Guid, a
        /// tooltip placed to the left, and the class-wide ToolTipHorizontalOffset, so changing that
        /// offset moves the tooltip of every button in this file at once.
        /// </summary>
        public KeyTip ProfessionalServicesEmergencyDrugAdministrationKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                .ProfessionalServicesEmergencyDrugAdministrationUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        public bool IsProfessionalServicesEmergencyDrugAdministrationVisible => ButtonHardCodedCollection
            .GetButton(ButtonCommandEnum.ProfessionalServicesEmergencyDrugAdministration).IsVisible;

        public StringDataContract ProfessionalServicesPharmaceuticalAssessmentOTCHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesPharmaceuticalAssessmentOTC));

        public CompositeCommand ProfessionalServicesPharmaceuticalAssessmentOTCCommand => ButtonHardCodedCollection
            .GetCommand(ButtonHardCodedCollection.ProfessionalServicesPharmaceuticalAssessmentOTCUniqueId);

        public Guid ProfessionalServicesPharmaceuticalAssessmentOTCUniqueId =>
            ButtonHardCodedCollection.ProfessionalServicesPharmaceuticalAssessmentOTCUniqueId;

        public KeyTip ProfessionalServicesPharmaceuticalAssessmentOTCKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                .ProfessionalServicesPharmaceuticalAssessmentOTCUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        public bool IsProfessionalServicesPharmaceuticalAssessmentOTCVisible => ButtonHardCodedCollection
            .GetButton(ButtonCommandEnum.ProfessionalServicesPharmaceuticalAssessmentOTC).IsVisible;

        public StringDataContract ProfessionalServicesOnCallServiceHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesOnCallService));

        public CompositeCommand ProfessionalServicesOnCallServiceCommand => ButtonHardCodedCollection
            .GetCommand(ButtonHardCodedCollection.ProfessionalServicesOnCallServiceUniqueId);

        public Guid ProfessionalServicesOnCallServiceUniqueId =>
            ButtonHardCodedCollection.ProfessionalServicesOnCallServiceUniqueId;

        public KeyTip ProfessionalServicesOnCallServiceKeyTip => new KeyTip
        {
            KeySequence =
                ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.ProfessionalServicesOnCallServiceUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        public bool IsProfessionalServicesOnCallServiceVisible => ButtonHardCodedCollection
            .GetButton(ButtonCommandEnum.ProfessionalServicesOnCallService).IsVisible;

        /// <summary>
        /// The late-registration waiver button exposes a header, command, Guid and key tip, and
        /// reads no IsVisible flag in this file.
        /// </summary>
        public StringDataContract ProfessionalServicesWaiverFeeForLateRegistrationHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesWaiverFeeForLateRegistration));

        public CompositeCommand ProfessionalServicesWaiverFeeForLateRegistrationCommand => ButtonHardCodedCollection
            .GetCommand(ButtonHardCodedCollection.ProfessionalServicesWaiverFeeForLateRegistrationUniqueId);

        public Guid ProfessionalServicesWaiverFeeForLateRegistrationUniqueId =>
            ButtonHardCodedCollection.ProfessionalServicesWaiverFeeForLateRegistrationUniqueId;

        public KeyTip ProfessionalServicesWaiverFeeForLateRegistrationKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                .ProfessionalServicesWaiverFeeForLateRegistrationUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// The patient support program button uses its own enum value for header and visibility and
        /// its own Guid for command and key tip. Those two keys have to stay paired in the
        /// collection.
        /// </summary>
        public StringDataContract ProfessionalServicesPatientSupportProgramHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesPatientSupportProgram));

        public CompositeCommand ProfessionalServicesPatientSupportProgramCommand => ButtonHardCodedCollection
            .GetCommand(ButtonHardCodedCollection.ProfessionalServicesPatientSupportProgramUniqueId);

        public Guid ProfessionalServicesPatientSupportProgramUniqueId =>
            ButtonHardCodedCollection.ProfessionalServicesPatientSupportProgramUniqueId;

        public KeyTip ProfessionalServicesPatientSupportProgramKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                .ProfessionalServicesPatientSupportProgramUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        public bool IsProfessionalServicesPatientSupportProgramVisible => ButtonHardCodedCollection
            .GetButton(ButtonCommandEnum.ProfessionalServicesPatientSupportProgram).IsVisible;

        #endregion

        #region Therapeutic Advisor Tab - Therapeutic Advisor SubTab

        /// <summary>
        /// Menu-level getters key the image and key tip by this Guid, and none of them looks up a
        /// command.
        /// </summary>
        public Guid TherapeuticAdvisorMenuUniqueId => ButtonHardCodedCollection.TherapeuticAdvisorMenuUniqueId;

        /// <summary>
        /// The menu text comes from EnumHelper over ButtonCommandType rather than from a button
        /// entry. It is the display string tied to the TherapeuticAdvisor enum value and never
        /// passes through GetButtonText.
        /// </summary>
        public StringDataContract TherapeuticAdvisorMenuText => EnumHelper<ButtonCommandType>
            .GetStringDataContract(ButtonCommandType.TherapeuticAdvisor);

        /// <summary>
        /// Returns the image path string the collection holds for the menu, keyed by the same Guid
        /// as the menu key tip below.
        /// </summary>
        public string TherapeuticAdvisorMenuImagePath =>
            ButtonHardCodedCollection.GetImage(ButtonHardCodedCollection.TherapeuticAdvisorMenuUniqueId);

        /// <summary>
        /// Unlike the button key tips, the menu key tip is returned as the plain key-sequence
        /// string, with no KeyTip wrapper, placement or offset.
        /// </summary>
        public string TherapeuticAdvisorMenuKeyTip =>
            ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.TherapeuticAdvisorMenuUniqueId);

        /// <summary>
        /// Hides the menu only while the active view key equals the name of PatientGroups or
        /// PatientSearch. The test is an exact, case-sensitive string comparison against the enum
        /// names. For example, an ActiveViewKey of "PatientSearch" gives false, while any other
        /// key, including null, gives true. No button IsVisible flag takes part in this result.
        /// </summary>
        public bool IsTherapeuticAdvisorMenuVisible =>
            ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.PatientGroups.ToString()
            && ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.PatientSearch.ToString();

        /// <summary>
        /// Group headers come from EnumHelper over ButtonCommandGroup. This one labels the buttons
        /// that follow, up to the patient group header further down.
        /// </summary>
        public StringDataContract TherapeuticAdvisorRxCommandGroupHeader => EnumHelper<ButtonCommandGroup>
            .GetStringDataContract(ButtonCommandGroup.TherapeuticAdvisorRx);

        public StringDataContract TherapeuticAdvisorAnalyzeRxHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TherapeuticAdvisorAnalyzeRx));

        /// <summary>
        /// The AnalyzeRx command is paired with a command parameter, and both are keyed by the same
        /// Guid. When they are bound together, WPF passes the parameter to the command's CanExecute
        /// and Execute.
        /// </summary>
        public CompositeCommand TherapeuticAdvisorAnalyzeRxCommand =>
            ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.TherapeuticAdvisorAnalyzeRxUniqueId);

        /// <summary>
        /// Typed as object and passed on unchanged, so its runtime type is whatever
        /// GetCommandParameter returns for this Guid.
        /// </summary>
        public object TherapeuticAdvisorAnalyzeRxCommandParameter =>
            ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection
                .TherapeuticAdvisorAnalyzeRxUniqueId);

        public Guid TherapeuticAdvisorAnalyzeRxUniqueId =>
            ButtonHardCodedCollection.TherapeuticAdvisorAnalyzeRxUniqueId;

        /// <summary>
        /// Follows the same left-placed KeyTip pattern as the other buttons. Each read allocates a
        /// new instance, so two reads never return the same reference.
        /// </summary>
        public KeyTip TherapeuticAdvisorAnalyzeRxKeyTip => new KeyTip
        {
            KeySequence =
                ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.TherapeuticAdvisorAnalyzeRxUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// The EHR variant uses its own enum entry and Guid throughout. Its header, command,
        /// parameter and visibility are therefore looked up independently of AnalyzeRx.
        /// </summary>
        public StringDataContract TherapeuticAdvisorAnalyzeRxWithEhrHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TherapeuticAdvisorAnalyzeRxWithEhr));

        public CompositeCommand TherapeuticAdvisorAnalyzeRxWithEhrCommand =>
            ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.TherapeuticAdvisorAnalyzeRxWithEhrUniqueId);

        public object TherapeuticAdvisorAnalyzeRxWithEhrCommandParameter =>
            ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection
                .TherapeuticAdvisorAnalyzeRxWithEhrUniqueId);

        public Guid TherapeuticAdvisorAnalyzeRxWithEhrUniqueId =>
            ButtonHardCodedCollection.TherapeuticAdvisorAnalyzeRxWithEhrUniqueId;

        public KeyTip TherapeuticAdvisorAnalyzeRxWithEhrKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                .TherapeuticAdvisorAnalyzeRxWithEhrUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Visibility comes only from the entry's IsVisible flag, with no active-view test, unlike
        /// the menu getter above. The menu can be hidden while this flag is still true.
        /// </summary>
        public bool IsTherapeuticAdvisorAnalyzeRxWithEhrVisible => ButtonHardCodedCollection
            .GetButton(ButtonCommandEnum.TherapeuticAdvisorAnalyzeRxWithEhr).IsVisible;

        /// <summary>
        /// Unlike the analyze buttons, the monograph button has no command parameter lookup.
        /// </summary>
        public StringDataContract TherapeuticAdvisorProductMonographHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TherapeuticAdvisorProductMonograph));

        public CompositeCommand TherapeuticAdvisorProductMonographCommand => ButtonHardCodedCollection.GetCommand(
            ButtonHardCodedCollection.TherapeuticAdvisorProductMonographUniqueId);

        public Guid TherapeuticAdvisorProductMonographUniqueId =>
            ButtonHardCodedCollection.TherapeuticAdvisorProductMonographUniqueId;

        public KeyTip TherapeuticAdvisorProductMonographKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                .TherapeuticAdvisorProductMonographUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// The counselling-sheet and print-counselling-sheet buttons use separate enum entries and
        /// Guids. Their labels, commands and key tips are independent even though their names
        /// overlap.
        /// </summary>
        public StringDataContract TherapeuticAdvisorCounsellingSheetHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TherapeuticAdvisorCounsellingSheet));

        public CompositeCommand TherapeuticAdvisorCounsellingSheetCommand =>
            ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection
                .TherapeuticAdvisorCounsellingSheetUniqueId);

        public Guid TherapeuticAdvisorCounsellingSheetUniqueId =>
            ButtonHardCodedCollection.TherapeuticAdvisorCounsellingSheetUniqueId;

        public KeyTip TherapeuticAdvisorCounsellingSheetKeyTip => new KeyTip
        {
            KeySequence =
                ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                    .TherapeuticAdvisorCounsellingSheetUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        public StringDataContract TherapeuticAdvisorPrintCounsellingSheetHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TherapeuticAdvisorPrintCounsellingSheet));

        public CompositeCommand TherapeuticAdvisorPrintCounsellingSheetCommand =>
            ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection
                .TherapeuticAdvisorPrintCounsellingSheetUniqueId);

        public Guid TherapeuticAdvisorPrintCounsellingSheetUniqueId =>
            ButtonHardCodedCollection.TherapeuticAdvisorPrintCounsellingSheetUniqueId;

        public KeyTip TherapeuticAdvisorPrintCounsellingSheetKeyTip => new KeyTip
        {
            KeySequence =
                ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                    .TherapeuticAdvisorPrintCounsellingSheetUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Second group header of the tab, drawn from ButtonCommandGroup.TherapeuticAdvisorPatient.
        /// It labels the patient analysis and simulator buttons below.
        /// </summary>
        public StringDataContract TherapeuticAdvisorPatientCommandGroupHeader => EnumHelper<ButtonCommandGroup>
            .GetStringDataContract(ButtonCommandGroup.TherapeuticAdvisorPatient);

        public StringDataContract TherapeuticAdvisorAnalyzePatientHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TherapeuticAdvisorAnalyzePatient));

        public CompositeCommand TherapeuticAdvisorAnalyzePatientCommand =>
            ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.TherapeuticAdvisorAnalyzePatientUniqueId);

        /// <summary>
        /// As with AnalyzeRx, the patient analysis command and its parameter are looked up by the
        /// same Guid. Changing what the collection stores under that Guid affects both together.
        /// </summary>
        public object TherapeuticAdvisorAnalyzePatientCommandParameter =>
            ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection
                .TherapeuticAdvisorAnalyzePatientUniqueId);

        public Guid TherapeuticAdvisorAnalyzePatientUniqueId =>
            ButtonHardCodedCollection.TherapeuticAdvisorAnalyzePatientUniqueId;

        public KeyTip TherapeuticAdvisorAnalyzePatientKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                .TherapeuticAdvisorAnalyzePatientUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// The EHR patient analysis mirrors the EHR prescription analysis, with its own enum entry,
        /// Guid, command parameter and IsVisible flag.
        /// </summary>
        public StringDataContract TherapeuticAdvisorAnalyzePatientWithEhrHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TherapeuticAdvisorAnalyzePatientWithEhr));

        public CompositeCommand TherapeuticAdvisorAnalyzePatientWithEhrCommand => ButtonHardCodedCollection
            .GetCommand(ButtonHardCodedCollection.TherapeuticAdvisorAnalyzePatientWithEhrUniqueId);

        public object TherapeuticAdvisorAnalyzePatientWithEhrCommandParameter => ButtonHardCodedCollection
            .GetCommandParameter(ButtonHardCodedCollection.TherapeuticAdvisorAnalyzePatientWithEhrUniqueId);

        public Guid TherapeuticAdvisorAnalyzePatientWithEhrUniqueId =>
            ButtonHardCodedCollection.TherapeuticAdvisorAnalyzePatientWithEhrUniqueId;

        public KeyTip TherapeuticAdvisorAnalyzePatientWithEhrKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                .TherapeuticAdvisorAnalyzePatientWithEhrUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Within the patient group, this is the only button whose getters read an IsVisible flag.
        /// Whether the tab as a whole is visible comes from the menu getter instead.
        /// </summary>
        public bool IsTherapeuticAdvisorAnalyzePatientWithEhrVisible => ButtonHardCodedCollection
            .GetButton(ButtonCommandEnum.TherapeuticAdvisorAnalyzePatientWithEhr).IsVisible;

        /// <summary>
        /// The simulator button closes the tab and, like the monograph button, has no command
        /// parameter lookup.
        /// </summary>
        public StringDataContract TherapeuticAdvisorProfileSimulatorHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.TherapeuticAdvisorProfileSimulator));

        public CompositeCommand TherapeuticAdvisorProfileSimulatorCommand => ButtonHardCodedCollection.GetCommand(
            ButtonHardCodedCollection.TherapeuticAdvisorProfileSimulatorUniqueId);

        public Guid TherapeuticAdvisorProfileSimulatorUniqueId =>
            ButtonHardCodedCollection.TherapeuticAdvisorProfileSimulatorUniqueId;

        public KeyTip TherapeuticAdvisorProfileSimulatorKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                .TherapeuticAdvisorProfileSimulatorUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion

        #region Print Tab - Print SubTab

        /// <summary>
        /// The Print menu members mirror the Therapeutic Advisor menu. Text comes from
        /// ButtonCommandType.Print, and the image and plain key tip are keyed by this Guid.
        /// </summary>
        public Guid PrintMenuUniqueId => ButtonHardCodedCollection.PrintMenuUniqueId;

        public StringDataContract PrintMenuText =>
            EnumHelper<ButtonCommandType>.GetStringDataContract(ButtonCommandType.Print);

        public string PrintMenuImagePath => ButtonHardCodedCollection.GetImage(ButtonHardCodedCollection.PrintMenuUniqueId);

        /// <summary>
        /// Returned as a plain string rather than a KeyTip, like the other menu key tip.
        /// </summary>
        public string PrintMenuKeyTip => ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintMenuUniqueId);

        /// <summary>
        /// The print menu shows only when both conditions hold. At least one Print button must
        /// be available in CurrentContext, and the active view must be neither of the two patient
        /// views. If no printing button applies to the context, the menu stays hidden on every
        /// view.
        /// </summary>
        public bool IsPrintMenuVisible => ButtonHardCodedCollection.IsAnyButtonInContext(ButtonCommandType.Print,
                                              CurrentContext) &&
                                          ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews
                                              .PatientGroups.ToString() &&
                                          ViewModelFactory.ApplicationContext.ActiveViewKey !=
                                          ViewportViews.PatientSearch.ToString();

        /// <summary>
        /// Group header for the patient printing buttons below, taken from
        /// ButtonCommandGroup.PrintPatient.
        /// </summary>
        public StringDataContract PrintPatientCommandGroupHeader => EnumHelper<ButtonCommandGroup>
            .GetStringDataContract(ButtonCommandGroup.PrintPatient);

        /// <summary>
        /// Among the print buttons, only Print Label also exposes a command parameter lookup.
        /// </summary>
        public StringDataContract PrintLabelHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintLabel));

        public CompositeCommand PrintLabelCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintLabelUniqueId);

        /// <summary>
        /// Keyed by the same Guid as PrintLabelCommand, so the parameter and the command it feeds
        /// always come from one collection entry.
        /// </summary>
        public object PrintLabelCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection
            .PrintLabelUniqueId);

        public Guid PrintLabelUniqueId => ButtonHardCodedCollection.PrintLabelUniqueId;

        public KeyTip PrintLabelKeyTip => new KeyTip
        {
            KeySequence =
                ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintLabelUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Patient label and label are distinct buttons, and each resolves its header, command and
        /// key tip through its own enum value and Guid.
        /// </summary>
        public StringDataContract PrintPatientLabelHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintPatientLabel));

        public CompositeCommand PrintPatientLabelCommand =>
            ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintPatientLabelUniqueId);

        public Guid PrintPatientLabelUniqueId => ButtonHardCodedCollection.PrintPatientLabelUniqueId;

        public KeyTip PrintPatientLabelKeyTip => new KeyTip
        {
            KeySequence =
                ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintPatientLabelUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// The prescription list button takes its header by enum and its command and key tip by
        /// Guid. This file gives it no visibility or parameter lookup.
        /// </summary>
        public StringDataContract PrintPrescriptionListHeader =>
            GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintPrescriptionList));


        public CompositeCommand PrintPrescriptionListCommand =>
            ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintPrescriptionListUniqueId);

        public Guid PrintPrescriptionListUniqueId => ButtonHardCodedCollection.PrintPrescriptionListUniqueId;

        public KeyTip PrintPrescriptionListKeyTip => new KeyTip
        {
            KeySequence =
                ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                    .PrintPrescriptionListUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// The medication card button follows the same pattern: header by enum, command and key tip
        /// by Guid.
        /// </summary>
        public StringDataContract PrintMedicationCardHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintMedicationCard));

        public CompositeCommand PrintMedicationCardCommand =>
            ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintMedicationCardUniqueId);

        public Guid PrintMedicationCardUniqueId => ButtonHardCodedCollection.PrintMedicationCardUniqueId;

        public KeyTip PrintMedicationCardKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                .PrintMedicationCardUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// This header and the tab-specific header below both read
        /// ButtonCommandEnum.PrintCompliancePack, so the two entries always show the same label.
        /// </summary>
        public StringDataContract PrintCompliancePackHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCompliancePack));

        public CompositeCommand PrintCompliancePackCommand =>
            ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintCompliancePackUniqueId);

        public Guid PrintCompliancePackUniqueId => ButtonHardCodedCollection.PrintCompliancePackUniqueId;

        public KeyTip PrintCompliancePackKeyTip => new KeyTip
        {
            KeySequence =
                ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                    .PrintCompliancePackUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// The compliance pack button is shown on every view except the patient compliance pack
        /// tab. Its counterpart below shows only on that tab. While the button's IsVisible flag is
        /// set, exactly one of the two entries is visible at a time. For example, on
        /// CompliancePack this getter returns false and the counterpart returns true.
        /// </summary>
        public bool IsPrintCompliancePackVisible => ButtonHardCodedCollection
            .GetButton(ButtonCommandEnum.PrintCompliancePack).IsVisible &&
            ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.CompliancePack.ToString();

        /// <summary>
        /// Reuses the PrintCompliancePack entry for its label and visibility flag, but takes its
        /// command and key tip from a separate Guid. On the compliance pack tab, the same visible
        /// text can therefore run a different CompositeCommand with its own key sequence.
        /// </summary>
        public StringDataContract PrintCompliancePackFromPatientCompliancePackTabHeader => GetButtonText(
            ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCompliancePack));

        /// <summary>
        /// Looked up by the tab-specific Guid rather than PrintCompliancePackUniqueId. Swapping the
        /// two Guids would attach each command to the other entry.
        /// </summary>
        public CompositeCommand PrintCompliancePackFromPatientCompliancePackTabCommand =>
            ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection
                .PrintCompliancePackFromPatientCompliancePackTabUniqueId);

        public Guid PrintCompliancePackFromPatientCompliancePackTabUniqueId =>
            ButtonHardCodedCollection.PrintCompliancePackFromPatientCompliancePackTabUniqueId;

        public KeyTip PrintCompliancePackFromPatientCompliancePackTabKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection
                .PrintCompliancePackFromPatientCompliancePackTabUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Uses == where the getter above uses !=. If the shared entry's IsVisible flag is false,
        /// both entries are hidden on every view. For example, with ActiveViewKey "CompliancePack"
        /// and the flag off, this returns false and the getter above also returns false.
        /// </summary>
        public bool IsPrintCompliancePackFromPatientCompliancePackTabVisible => ButtonHardCodedCollection
            .GetButton(ButtonCommandEnum.PrintCompliancePack).IsVisible &&
            ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.CompliancePack.ToString();

        #endregion
    }
}
