/*
 * Exposes, as read-only bindable properties, the ribbon entries for several print commands, the
 * professional services print menu and the Others menu with its attach group. Each button entry is
 * a bundle of computed properties: a header text, a CompositeCommand, sometimes a command
 * parameter, the id, a KeyTip and often a visibility flag. Each of these looks up an id or a
 * ButtonCommandEnum member in ButtonHardCodedCollection. Menu and attach visibility depend on the
 * active view key in ViewModelFactory.ApplicationContext, and the professional services menu also
 * depends on whether any matching button exists in CurrentContext. Every property is
 * expression-bodied, so each read repeats its lookup and reflects the state at that moment.
 */
using System;
using System.Windows.Controls.Primitives;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF.KeyTips;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    public partial class ShellRibbonMenuViewModel : CompositeViewModel
    {
        #region Print Lab Results Command Button

        /// <summary>
        /// Resolves the lab results command through PrintLabResultsUniqueId, the same id the key
        /// tip below uses, so changing that id moves both together.
        /// </summary>
        public CompositeCommand PrintLabResultsCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintLabResultsUniqueId);
        /// <summary>
        /// Passes the id through unchanged, so the view binds to the same key that the command and
        /// key tip lookups use.
        /// </summary>
        public Guid PrintLabResultsUniqueId => ButtonHardCodedCollection.PrintLabResultsUniqueId;

        /// <summary>
        /// Builds a new KeyTip on every read, so each binding read gets a fresh instance. The key
        /// sequence comes from the lab results id, and the tip is placed to the left with the
        /// class's ToolTipHorizontalOffset.
        /// </summary>
        public KeyTip PrintLabResultsKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintLabResultsUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Visibility is found by enum member rather than by id. GetButton's result must be a
        /// ButtonCommandDataContractBase, or the explicit cast throws InvalidCastException. A null
        /// result passes the cast, but reading IsVisible then throws NullReferenceException.
        /// </summary>
        public bool IsPrintLabResultsVisible => ((ButtonCommandDataContractBase)ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintLabResults)).IsVisible;

        #endregion Print Lab Results Command Button

        #region Print Care Plan Command Button

        /// <summary>
        /// The header is looked up by ButtonCommandEnum.PrintCarePlan and passed through
        /// GetButtonText. This key is separate from the id the command and key tip use, so text and
        /// command can be changed independently.
        /// </summary>
        public StringDataContract PrintCarePlanHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCarePlan));
        /// <summary>
        /// Gets the care plan command from the collection by the care plan id on each read.
        /// </summary>
        public CompositeCommand PrintCarePlanCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintCarePlanUniqueId);
        /// <summary>
        /// The care plan id is shared by the command and key tip lookups in this group.
        /// </summary>
        public Guid PrintCarePlanUniqueId => ButtonHardCodedCollection.PrintCarePlanUniqueId;

        /// <summary>
        /// Uses the same left placement and shared horizontal offset as every other entry here;
        /// only the id that yields the key sequence differs.
        /// </summary>
        public KeyTip PrintCarePlanKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintCarePlanUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Applies the same cast-and-read rule as the lab results flag, here on the PrintCarePlan
        /// button. No view check is involved.
        /// </summary>
        public bool IsPrintCarePlanVisible => ((ButtonCommandDataContractBase)ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCarePlan)).IsVisible;

        #endregion Print Care Plan Command Button

        #region Print Vaccination Form Command Button

        /// <summary>
        /// The vaccination form header follows the care plan pattern, using the
        /// PrintVaccinationForm enum member for text.
        /// </summary>
        public StringDataContract PrintVaccinationFormHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintVaccinationForm));
        /// <summary>
        /// The vaccination form command is keyed by its own id, separate from the enum member used
        /// for the header text.
        /// </summary>
        public CompositeCommand PrintVaccinationFormCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintVaccinationFormUniqueId);
        public Guid PrintVaccinationFormUniqueId => ButtonHardCodedCollection.PrintVaccinationFormUniqueId;

        /// <summary>
        /// Builds a new KeyTip on each read, with its sequence taken from the vaccination form id.
        /// </summary>
        public KeyTip PrintVaccinationFormKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintVaccinationFormUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Same pattern as line 48, for the PrintVaccinationForm button.
        /// </summary>
        public bool IsPrintVaccinationFormVisible => ((ButtonCommandDataContractBase)ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintVaccinationForm)).IsVisible;

        #endregion Print Vaccination Form Command Button

        #region Print Professional Communication Command Button

        /// <summary>
        /// The professional communication header uses its own enum member, while its command and
        /// key tip come from PrintProfessionalCommunicationUniqueId.
        /// </summary>
        public StringDataContract PrintProfessionalCommunicationHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintProfessionalCommunication));
        /// <summary>
        /// Gets the professional communication command by id on each read.
        /// </summary>
        public CompositeCommand PrintProfessionalCommunicationCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintProfessionalCommunicationUniqueId);
        public Guid PrintProfessionalCommunicationUniqueId => ButtonHardCodedCollection.PrintProfessionalCommunicationUniqueId;

        /// <summary>
        /// Builds the key tip for professional communication, with the same placement and offset as
        /// its neighbours.
        /// </summary>
        public KeyTip PrintProfessionalCommunicationKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintProfessionalCommunicationUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Print Professional Communication Command Button

        #region Print Patient File Notes Command Button

        /// <summary>
        /// This shares the PrintPatientFileNotes button with line 219, so the label text is the same in
        /// both places.
        /// </summary>
        public StringDataContract PrintPatientFileNotesHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintPatientFileNotes));
        /// <summary>
        /// The top-level patient file notes command is keyed by PrintPatientFileNotesUniqueId. That
        /// id is distinct from the professional services patient file notes id further down, so the
        /// two entries can run different commands.
        /// </summary>
        public CompositeCommand PrintPatientFileNotesCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintPatientFileNotesUniqueId);
        /// <summary>
        /// This id feeds only the top-level patient file notes command and key tip, not the
        /// professional services entry.
        /// </summary>
        public Guid PrintPatientFileNotesUniqueId => ButtonHardCodedCollection.PrintPatientFileNotesUniqueId;

        /// <summary>
        /// The key tip for the top-level patient file notes entry, built from its own id.
        /// </summary>
        public KeyTip PrintPatientFileNotesKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintPatientFileNotesUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Print Patient File Notes Command Button

        #region Print Custom Label Command Button

        /// <summary>
        /// Both this header and the one at line 236 resolve to the PrintCustomLabel button, so they
        /// always show the same text.
        /// </summary>
        public StringDataContract PrintCustomLabelHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCustomLabel));
        /// <summary>
        /// The custom label command in the print list is keyed by PrintCustomLabelUniqueId. The
        /// professional services list resolves its custom label command through a different id.
        /// </summary>
        public CompositeCommand PrintCustomLabelCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintCustomLabelUniqueId);
        /// <summary>
        /// This id drives only the print-list custom label command and key tip.
        /// </summary>
        public Guid PrintCustomLabelUniqueId => ButtonHardCodedCollection.PrintCustomLabelUniqueId;

        /// <summary>
        /// The key tip for the print-list custom label, rebuilt on each read.
        /// </summary>
        public KeyTip PrintCustomLabelKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintCustomLabelUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Reads IsVisible straight from the PrintCustomLabel button, with no active-view
        /// condition, unlike the attach buttons in the Others menu.
        /// </summary>
        public bool IsPrintCustomLabelVisible => ((ButtonCommandDataContractBase)ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCustomLabel)).IsVisible;

        #endregion Print Custom Label Command Button

        #region Professional Services Menu Command Button

        /// <summary>
        /// The id of the professional services menu itself. The image path and key tip below are
        /// looked up by it, but the menu text is not.
        /// </summary>
        public Guid PrintProfessionalServicesMenuUniqueId => ButtonHardCodedCollection.PrintProfessionalServicesMenuUniqueId;

        /// <summary>
        /// The menu text comes from ButtonCommandType.PrintProfessionalService through EnumHelper.
        /// This is the same enum value that the visibility check passes to IsAnyButtonInContext.
        /// </summary>
        public StringDataContract PrintProfessionalServicesMenuText => EnumHelper<ButtonCommandType>.GetStringDataContract(ButtonCommandType.PrintProfessionalService);

        /// <summary>
        /// Returns the menu image as a plain path string, looked up by the menu id.
        /// </summary>
        public string PrintProfessionalServicesMenuImagePath => ButtonHardCodedCollection.GetImage(ButtonHardCodedCollection.PrintProfessionalServicesMenuUniqueId);

        /// <summary>
        /// Returns the menu key tip as a raw string rather than a KeyTip object, so no placement or
        /// offset applies to it here.
        /// </summary>
        public string PrintProfessionalServicesMenuKeyTip => ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintProfessionalServicesMenuUniqueId);

        /// <summary>
        /// The menu needs at least one PrintProfessionalServices button in the current context. It
        /// is also hidden on the PatientObservation and PrescriptionRxProfile views even when such
        /// buttons exist. View keys are compared as enum name strings, so renaming a member changes
        /// which screens match.
        /// </summary>
        public bool IsPrintProfessionalServicesMenuVisible => ButtonHardCodedCollection.IsAnyButtonInContext(ButtonCommandType.PrintProfessionalService, CurrentContext) && ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.PatientObservation.ToString() && ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.PrescriptionRxProfile.ToString();

        #endregion Professional Services Menu Command Button

        #region Print Professional Services Receipts Command Button

        /// <summary>
        /// The header for the receipt buttons comes from ButtonCommandGroup.PrintReceipts through
        /// EnumHelper, not from any single button.
        /// </summary>
        public StringDataContract PrintProfessionalServicesReceiptsCommandGroupHeader => EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.PrintReceipts);
        /// <summary>
        /// The text comes from the general PrintReceipt button, while the command uses the
        /// professional services receipts id. A change to the PrintReceipt label therefore shows
        /// here too, but the command stays specific to this menu.
        /// </summary>
        public StringDataContract PrintProfessionalServicesReceiptsHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintReceipt));
        /// <summary>
        /// Gets the receipts command by the professional services receipts id.
        /// </summary>
        public CompositeCommand PrintProfessionalServicesReceiptsCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintProfessionalServicesReceiptsUniqueId);
        /// <summary>
        /// Exposed as object, so the view passes along whatever the collection holds for this id
        /// when the command runs. Reading it repeats the lookup each time.
        /// </summary>
        public object PrintProfessionalServicesReceiptsCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.PrintProfessionalServicesReceiptsUniqueId);
        /// <summary>
        /// The same id is used for the receipts command, its parameter and its key tip.
        /// </summary>
        public Guid PrintProfessionalServicesReceiptsUniqueId => ButtonHardCodedCollection.PrintProfessionalServicesReceiptsUniqueId;

        /// <summary>
        /// The receipts key tip, built fresh on each read from the receipts id.
        /// </summary>
        public KeyTip PrintProfessionalServicesReceiptsKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintProfessionalServicesReceiptsUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Print Professional Services Receipts Command Button

        #region Print Professional Services Income Tax Receipt Command Button

        /// <summary>
        /// The income tax receipt header takes its text from the PrintIncomeTaxReceipt button,
        /// while its command and parameter use the professional services income tax id.
        /// </summary>
        public StringDataContract PrintProfessionalServicesIncomeTaxReceiptHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintIncomeTaxReceipt));
        /// <summary>
        /// Gets the income tax receipt command by its professional services id.
        /// </summary>
        public CompositeCommand PrintProfessionalServicesIncomeTaxReceiptCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintProfessionalServicesIncomeTaxReceiptUniqueId);
        /// <summary>
        /// The income tax receipt command parameter is looked up by the same id as its command.
        /// </summary>
        public object PrintProfessionalServicesIncomeTaxReceiptCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.PrintProfessionalServicesIncomeTaxReceiptUniqueId);
        /// <summary>
        /// This id ties together the income tax receipt command, parameter and key tip.
        /// </summary>
        public Guid PrintProfessionalServicesIncomeTaxReceiptUniqueId => ButtonHardCodedCollection.PrintProfessionalServicesIncomeTaxReceiptUniqueId;

        /// <summary>
        /// The income tax receipt key tip, with the shared left placement and offset.
        /// </summary>
        public KeyTip PrintProfessionalServicesIncomeTaxReceiptKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintProfessionalServicesIncomeTaxReceiptUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Print Professional Services Income Tax Receipt Command Button

        #region Print Professional Services Receipt Advanced Option Command Button

        /// <summary>
        /// The advanced option header comes from the PrintReceiptAdvancedOption button; its
        /// command, parameter and key tip come from the professional services advanced option id.
        /// </summary>
        public StringDataContract PrintProfessionalServicesReceiptAdvancedOptionHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintReceiptAdvancedOption));
        /// <summary>
        /// Gets the advanced option command by id on each read.
        /// </summary>
        public CompositeCommand PrintProfessionalServicesReceiptAdvancedOptionCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintProfessionalServicesReceiptAdvancedOptionUniqueId);
        /// <summary>
        /// The parameter for the advanced option command, looked up by the same id.
        /// </summary>
        public object PrintProfessionalServicesReceiptAdvancedOptionCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.PrintProfessionalServicesReceiptAdvancedOptionUniqueId);
        /// <summary>
        /// This id keys the advanced option command, parameter and key tip.
        /// </summary>
        public Guid PrintProfessionalServicesReceiptAdvancedOptionUniqueId => ButtonHardCodedCollection.PrintProfessionalServicesReceiptAdvancedOptionUniqueId;

        /// <summary>
        /// The key tip for the advanced option entry.
        /// </summary>
        public KeyTip PrintProfessionalServicesReceiptAdvancedOptionKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintProfessionalServicesReceiptAdvancedOptionUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Print Professional Services Receipt Advanced Option Command Button

        #region Print Professional Services Receipt Print Preview Command Button

        /// <summary>
        /// The print preview header comes from the PrintReceiptPrintPreview button, while the
        /// command side uses the professional services print preview id.
        /// </summary>
        public StringDataContract PrintProfessionalServicesReceiptPrintPreviewHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintReceiptPrintPreview));
        /// <summary>
        /// Gets the print preview command by its id.
        /// </summary>
        public CompositeCommand PrintProfessionalServicesReceiptPrintPreviewCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintProfessionalServicesReceiptPrintPreviewUniqueId);
        /// <summary>
        /// The parameter for the print preview command, looked up by the same id as the command.
        /// </summary>
        public object PrintProfessionalServicesReceiptPrintPreviewCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.PrintProfessionalServicesReceiptPrintPreviewUniqueId);
        /// <summary>
        /// This id keys the print preview command, parameter and key tip.
        /// </summary>
        public Guid PrintProfessionalServicesReceiptPrintPreviewUniqueId => ButtonHardCodedCollection.PrintProfessionalServicesReceiptPrintPreviewUniqueId;

        /// <summary>
        /// The key tip for the print preview entry, rebuilt on each read.
        /// </summary>
        public KeyTip PrintProfessionalServicesReceiptPrintPreviewKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintProfessionalServicesReceiptPrintPreviewUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Print Professional Services Receipt Print Preview Command Button

        #region Print Professional Services Third Party Command Group

        /// <summary>
        /// Provides only the header text for the third party group, from
        /// ButtonCommandGroup.PrintThirdParty through EnumHelper.
        /// </summary>
        public StringDataContract PrintProfessionalServicesThirdPartyCommandGroupHeader => EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.PrintThirdParty);

        #endregion Print Professional Services Third Party Command Group

        #region Print Professional Services Documents Command Button

        /// <summary>
        /// The documents header comes from the PrintProfessionalServiceDocuments button; the
        /// command side uses the professional services documents id.
        /// </summary>
        public StringDataContract PrintProfessionalServicesDocumentsHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintProfessionalServiceDocuments));
        /// <summary>
        /// Gets the documents command by its id.
        /// </summary>
        public CompositeCommand PrintProfessionalServicesDocumentsCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintProfessionalServicesDocumentsUniqueId);
        /// <summary>
        /// The parameter for the documents command, looked up by the same id as the command.
        /// </summary>
        public object PrintProfessionalServicesDocumentsCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.PrintProfessionalServicesDocumentsUniqueId);
        /// <summary>
        /// This id keys the documents command, parameter and key tip.
        /// </summary>
        public Guid PrintProfessionalServicesDocumentsUniqueId => ButtonHardCodedCollection.PrintProfessionalServicesDocumentsUniqueId;

        /// <summary>
        /// The documents key tip, with the same placement and offset as the other entries.
        /// </summary>
        public KeyTip PrintProfessionalServicesDocumentsKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintProfessionalServicesDocumentsUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        #endregion Print Professional Services Documents Command Button

        #region Print Professional Services Patient File Notes Command Button

        /// <summary>
        /// Text comes from the shared PrintPatientFileNotes button, while the command and key tip use
        /// the professional services id. A label change therefore affects both entries, but their
        /// commands stay separate.
        /// </summary>
        public StringDataContract PrintProfessionalServicesPatientFileNotesHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintPatientFileNotes));
        /// <summary>
        /// The command comes from the professional services patient file notes id, not from the
        /// top-level one. Running this entry therefore invokes a different CompositeCommand than
        /// the top-level patient file notes button.
        /// </summary>
        public CompositeCommand PrintProfessionalServicesPatientFileNotesCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintProfessionalServicesPatientFileNotesUniqueId);
        /// <summary>
        /// This id is separate from PrintPatientFileNotesUniqueId and feeds this entry's command
        /// and key tip.
        /// </summary>
        public Guid PrintProfessionalServicesPatientFileNotesUniqueId => ButtonHardCodedCollection.PrintProfessionalServicesPatientFileNotesUniqueId;

        /// <summary>
        /// The key sequence comes from the professional services id, so it can differ from the
        /// top-level patient file notes key tip.
        /// </summary>
        public KeyTip PrintProfessionalServicesPatientFileNotesKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintProfessionalServicesPatientFileNotesUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Reads the same PrintPatientFileNotes button as the top-level patient file notes entry, so one
        /// IsVisible flag drives both menus.
        /// </summary>
        public bool IsProfessionalServicesPrintPatientFileNotesVisible => ((ButtonCommandDataContractBase)ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintPatientFileNotes)).IsVisible;

        #endregion Print Professional Services Patient File Notes Command Button

        #region Print Professional Services Custom Label Command Button

        /// <summary>
        /// Same split as line 219: the shared PrintCustomLabel text, with the
        /// professional-services-specific command and key tip.
        /// </summary>
        public StringDataContract PrintProfessionalServicesCustomLabelHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCustomLabel));
        /// <summary>
        /// The professional services custom label command is keyed by its own id, separate from the
        /// print-list custom label command.
        /// </summary>
        public CompositeCommand PrintProfessionalServicesCustomLabelCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PrintProfessionalServicesCustomLabelUniqueId);
        /// <summary>
        /// This id drives only this entry's command and key tip; the text and visibility come from
        /// the shared PrintCustomLabel button.
        /// </summary>
        public Guid PrintProfessionalServicesCustomLabelUniqueId => ButtonHardCodedCollection.PrintProfessionalServicesCustomLabelUniqueId;

        /// <summary>
        /// The key tip for the professional services custom label, built from its own id.
        /// </summary>
        public KeyTip PrintProfessionalServicesCustomLabelKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PrintProfessionalServicesCustomLabelUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Reads the same PrintCustomLabel button as line 112, so hiding the custom label hides it in
        /// both the print list and the professional services list.
        /// </summary>
        public bool IsProfessionalServicesPrintCustomLabelVisible => ((ButtonCommandDataContractBase)ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCustomLabel)).IsVisible;

        #endregion Print Professional Services Custom Label Command Button

        #region Others Menu Command Button

        /// <summary>
        /// The id of the Others menu, used below for its image path and key tip.
        /// </summary>
        public Guid OthersMenuUniqueId => ButtonHardCodedCollection.OthersMenuUniqueId;

        /// <summary>
        /// The menu text comes from ButtonCommandType.Others through EnumHelper, not from a button
        /// lookup.
        /// </summary>
        public StringDataContract OthersMenuText => EnumHelper<ButtonCommandType>.GetStringDataContract(ButtonCommandType.Others);

        /// <summary>
        /// Returns the Others menu image path, looked up by the menu id.
        /// </summary>
        public string OthersMenuImagePath => ButtonHardCodedCollection.GetImage(ButtonHardCodedCollection.OthersMenuUniqueId);

        /// <summary>
        /// Returns the Others menu key tip as a raw string, like the professional services menu key
        /// tip.
        /// </summary>
        public string OthersMenuKeyTip => ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.OthersMenuUniqueId);

        /// <summary>
        /// True when the active view key equals one of six view names: PatientRead,
        /// PrescriptionRead, ProfessionalServices, PatientObservation, NoteBrowser or CarePlanNote.
        /// The match uses case-sensitive string equality against enum names, and the first match
        /// stops the chain. For example, on PatientObservation this is true while the professional
        /// services menu is false, because that menu excludes PatientObservation.
        /// </summary>
        public bool IsOthersMenuVisible => ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientRead.ToString() || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString() || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString() || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientObservation.ToString() || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.NoteBrowser.ToString() || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.CarePlanNote.ToString();

        #endregion Others Menu Command Button

        #region Others Attach Command Group

        /// <summary>
        /// The header for the attach group comes from ButtonCommandGroup.Attach through EnumHelper.
        /// </summary>
        public StringDataContract OthersAttachCommandGroupHeader => EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.Attach);

        /// <summary>
        /// The attach group uses only four of the six Others views. On PatientObservation and
        /// NoteBrowser the Others menu shows while this group stays hidden.
        /// </summary>
        public bool IsOthersAttachCommandGroupVisible => ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientRead.ToString() || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString() || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString() || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.CarePlanNote.ToString();

        #endregion Others Attach Command Group

        #region Others Attach Images Patient Command Button

        /// <summary>
        /// The patient images header is looked up by the AttachImagesPatient enum member, while its
        /// command and key tip use AttachImagesPatientUniqueId.
        /// </summary>
        public StringDataContract OthersAttachImagesPatientHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachImagesPatient));
        /// <summary>
        /// Gets the patient images command by id on each read.
        /// </summary>
        public CompositeCommand OthersAttachImagesPatientCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.AttachImagesPatientUniqueId);
        /// <summary>
        /// The id exposed here carries no Others prefix in the collection. It is the same id the
        /// command and key tip use.
        /// </summary>
        public Guid OthersAttachImagesPatientUniqueId => ButtonHardCodedCollection.AttachImagesPatientUniqueId;

        /// <summary>
        /// The key tip for attaching patient images, with left placement and the shared offset.
        /// </summary>
        public KeyTip OthersAttachImagesPatientKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.AttachImagesPatientUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Each attach button needs both its button's IsVisible flag and one specific active view.
        /// PatientRead is the only view that offers two attach buttons, this one and the patient
        /// notes button.
        /// </summary>
        public bool IsOthersAttachImagesPatientVisible => ((ButtonCommandDataContractBase)ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachImagesPatient)).IsVisible && ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientRead.ToString();

        #endregion Others Attach Images Patient Command Button

        #region Others Attach Images Rx Command Button

        /// <summary>
        /// The prescription images header comes from the AttachImagesRx button.
        /// </summary>
        public StringDataContract OthersAttachImagesRxHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachImagesRx));
        /// <summary>
        /// Gets the prescription images command by AttachImagesRxUniqueId.
        /// </summary>
        public CompositeCommand OthersAttachImagesRxCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.AttachImagesRxUniqueId);
        /// <summary>
        /// This id keys both the prescription images command and its key tip.
        /// </summary>
        public Guid OthersAttachImagesRxUniqueId => ButtonHardCodedCollection.AttachImagesRxUniqueId;

        /// <summary>
        /// The key tip for attaching prescription images.
        /// </summary>
        public KeyTip OthersAttachImagesRxKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.AttachImagesRxUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Visible only on the PrescriptionRead view, which matches the single attach button the group
        /// allows there.
        /// </summary>
        public bool IsOthersAttachImagesRxVisible => ((ButtonCommandDataContractBase)ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachImagesRx)).IsVisible && ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString();

        #endregion Others Attach Images Rx Command Button

        #region Others Attach Images Clinical Service Command Button

        /// <summary>
        /// The clinical service images header comes from the AttachImagesClinicalService button.
        /// </summary>
        public StringDataContract OthersAttachImagesClinicalServiceHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachImagesClinicalService));
        /// <summary>
        /// Gets the clinical service images command by its id.
        /// </summary>
        public CompositeCommand OthersAttachImagesClinicalServiceCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.AttachImagesClinicalServiceUniqueId);
        /// <summary>
        /// This id keys the clinical service images command and key tip.
        /// </summary>
        public Guid OthersAttachImagesClinicalServiceUniqueId => ButtonHardCodedCollection.AttachImagesClinicalServiceUniqueId;

        /// <summary>
        /// The key tip for attaching clinical service images.
        /// </summary>
        public KeyTip OthersAttachImagesClinicalServiceKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.AttachImagesClinicalServiceUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Visible only on the ProfessionalServices view. Keep this view in the group's list at
        /// line 269, or the button can never be seen.
        /// </summary>
        public bool IsOthersAttachImagesClinicalServiceVisible => ((ButtonCommandDataContractBase)ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachImagesClinicalService)).IsVisible && ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString();

        #endregion Others Attach Images Clinical Service Command Button

        #region Others Attach Images CarePlanNote Command Button

        /// <summary>
        /// The care plan note images header comes from the AttachImagesCarePlanNote button.
        /// </summary>
        public StringDataContract OthersAttachImagesCarePlanNoteHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachImagesCarePlanNote));
        /// <summary>
        /// Gets the care plan note images command by its id.
        /// </summary>
        public CompositeCommand OthersAttachImagesCarePlanNoteCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.AttachImagesCarePlanNoteUniqueId);
        /// <summary>
        /// This id keys the care plan note images command and key tip.
        /// </summary>
        public Guid OthersAttachImagesCarePlanNoteUniqueId => ButtonHardCodedCollection.AttachImagesCarePlanNoteUniqueId;

        /// <summary>
        /// The key tip for attaching care plan note images.
        /// </summary>
        public KeyTip OthersAttachImagesCarePlanNoteKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.AttachImagesCarePlanNoteUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Visible only on the CarePlanNote view, which must also stay listed in the group and menu
        /// conditions.
        /// </summary>
        public bool IsOthersAttachImagesCarePlanNoteVisible => ((ButtonCommandDataContractBase)ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachImagesCarePlanNote)).IsVisible && ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.CarePlanNote.ToString();

        #endregion Others Attach Images CarePlanNote Command Button

        #region Others Attach Notes Patient Command Button

        /// <summary>
        /// The header uses ButtonCommandEnum.AttachNotes, while the command uses
        /// AttachNotesPatientUniqueId. The visibility flag reads the same AttachNotes button as
        /// this header.
        /// </summary>
        public StringDataContract OthersAttachNotesPatientHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachNotes));
        /// <summary>
        /// Gets the patient notes attach command by AttachNotesPatientUniqueId.
        /// </summary>
        public CompositeCommand OthersAttachNotesPatientCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.AttachNotesPatientUniqueId);
        /// <summary>
        /// This id keys the patient notes attach command and its key tip.
        /// </summary>
        public Guid OthersAttachNotesPatientUniqueId => ButtonHardCodedCollection.AttachNotesPatientUniqueId;

        /// <summary>
        /// The key tip for attaching patient notes, built fresh on each read.
        /// </summary>
        public KeyTip OthersAttachNotesPatientKeyTip => new KeyTip
        {
            KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.AttachNotesPatientUniqueId),
            ToolTipPlacementMode = PlacementMode.Left,
            ToolTipHorizontalOffset = ToolTipHorizontalOffset
        };

        /// <summary>
        /// Shares the PatientRead condition with the patient images button, so both show or hide
        /// together when the view changes.
        /// </summary>
        public bool IsOthersAttachNotesPatientVisible => ((ButtonCommandDataContractBase)ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachNotes)).IsVisible && ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientRead.ToString();

        #endregion Others Attach Notes Patient Command Button
    }
}
