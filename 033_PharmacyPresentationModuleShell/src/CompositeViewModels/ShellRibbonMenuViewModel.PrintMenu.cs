/*
 * Exposes the ribbon's print menu to data binding as one partial piece of the shell ribbon view
 * model. Each print entry reads its caption, command, optional command parameter, id and key tip
 * from the shared ButtonHardCodedCollection. Captions come from a ButtonCommandEnum value, while
 * the command, parameter and key tip are fetched by the entry's Guid id. Group captions come from
 * ButtonCommandGroup through EnumHelper. Two visibility flags split the compliance pack
 * preparation entry between the compliance pack view and every other view. A filing card flag
 * depends on CurrentContext. Every getter looks its value up again on each read and keeps no state
 * in this file.
 */
using System;
using Pharmacy.Presentation.Composite;
using Unity;
using Pharmacy.Presentation.Common;
using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Controls;
using Infrastructure.WPF.KeyTips;
using System.Windows.Controls.Primitives;
using Infrastructure.DataContract.Helper;
using System.Windows.Input;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    public partial class ShellRibbonMenuViewModel : CompositeViewModel
    {
        #region Properties

        #region Menu Schedule list

        /// <summary>
        /// Print a schedule list.
        /// </summary>
        public StringDataContract PrintScheduleListHeader
        {
            // Nothing is cached here, so a binding that re-reads the property after the
            // collection's text changes gets the new caption.
            get
            {
                // The caption is found by enum value, but the command below is found by Guid. The
                // two keys are separate, so a caption and a command belong to the same entry only
                // because each property names the matching pair.
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintScheduleList));
            }
        }

        /// <summary>
        /// Returns whatever command the collection holds for this entry's id. A ribbon button bound
        /// here runs that command, and its enabled state follows the command's CanExecute.
        /// </summary>
        public CompositeCommand PrintScheduleListCommand
        {
            get
            {
                // The same Guid also drives the key tip lookup further down. Changing it in the
                // collection moves the command and the key tip together, while the caption stays
                // tied to its enum value.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintScheduleListUniqueId);
            }
        }

        /// <summary>
        /// Passes the collection's id through unchanged. The view can then tag or find the button
        /// by the same Guid used for the command and key tip lookups.
        /// </summary>
        public Guid PrintScheduleListUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintScheduleListUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintScheduleListKeyTip
        {
            // Each read builds a new KeyTip instance, so bindings never share or mutate one object
            // between buttons.
            get
            {
                // The key sequence is looked up by id. Every key tip in this menu places its
                // tooltip to the left, offset by the class-wide ToolTipHorizontalOffset value, so
                // changing that value shifts every print entry at once.
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintScheduleListUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Compound Breakdown

        /// <summary>
        /// Follows the same caption, command, id and key tip pattern as the schedule list entry. It
        /// has no command parameter property, so the bound button passes none of its own from this
        /// class.
        /// </summary>
        public StringDataContract PrintCompoundBreakdownHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCompoundBreakdown));
            }
        }

        public CompositeCommand PrintCompoundBreakdownCommand
        {
            get
            {
                // Looked up by the compound breakdown id. The caption uses
                // ButtonCommandEnum.PrintCompoundBreakdown, so renaming one without the other
                // splits caption from command.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintCompoundBreakdownUniqueId);
            }
        }

        public Guid PrintCompoundBreakdownUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintCompoundBreakdownUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintCompoundBreakdownKeyTip
        {
            get
            {
                // Same left placement and shared offset as every other print key tip, built fresh
                // on each read.
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintCompoundBreakdownUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Delivery Form

        /// <summary>
        /// Starts the first entry in this file that also exposes a command parameter next to its
        /// command.
        /// </summary>
        public StringDataContract PrintDeliveryFormHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintDeliveryForm));
            }
        }

        /// <summary>
        /// Fetched by the delivery form id, the same key used by the parameter and key tip
        /// properties below.
        /// </summary>
        public CompositeCommand PrintDeliveryFormCommand
        {
            get
            {
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintDeliveryFormUniqueId);
            }
        }

        /// <summary>
        /// The collection supplies a per-button parameter for this entry. The bound button hands it
        /// to the composite command when it runs or checks CanExecute.
        /// </summary>
        public object PrintDeliveryFormCommandParameter
        {
            get
            {
                // The value is looked up by the same Guid as the command. Both sides must be
                // registered under that id for the button to receive the parameter meant for its
                // command.
                return this.ButtonHardCodedCollection.GetCommandParameter(this.ButtonHardCodedCollection.PrintDeliveryFormUniqueId);
            }
        }

        public Guid PrintDeliveryFormUniqueId
        {
            // Plain pass-through of the collection's delivery form id.
            get { return this.ButtonHardCodedCollection.PrintDeliveryFormUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintDeliveryFormKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintDeliveryFormUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Receipts Command Group

        /// <summary>
        /// Print Receipts command group header.
        /// </summary>
        public StringDataContract PrintReceiptsCommandGroupHeader
        {
            // Group captions come from the ButtonCommandGroup enum through EnumHelper, not from
            // button text. Renaming a group therefore changes ButtonCommandGroup, not
            // ButtonHardCodedCollection.
            get
            {
                // Only the group caption comes from here; the entries under this group still take
                // their text from the button collection.
                return EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.PrintReceipts);
            }
        }

        /// <summary>
        /// Print Receipts header.
        /// </summary>
        public StringDataContract PrintReceiptsHeader
        {
            get
            {
                // The caption key is the singular enum member PrintReceipt, while the command,
                // parameter, id and key tip use PrintReceiptsUniqueId. Keep the pair in step when
                // renaming either name.
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintReceipt));
            }
        }

        public CompositeCommand PrintReceiptsCommand
        {
            get
            {
                // Command for the receipts entry, fetched by PrintReceiptsUniqueId.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintReceiptsUniqueId);
            }
        }

        public object PrintReceiptsCommandParameter
        {
            get
            {
                // Parameter for the receipts command, looked up by the same id so the two stay
                // paired.
                return this.ButtonHardCodedCollection.GetCommandParameter(this.ButtonHardCodedCollection.PrintReceiptsUniqueId);
            }
        }

        public Guid PrintReceiptsUniqueId
        {
            // Pass-through id; it is the key for the command, parameter and key tip of this entry.
            get { return this.ButtonHardCodedCollection.PrintReceiptsUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintReceiptsKeyTip
        {
            get
            {
                // Built fresh on each read with the shared left placement and offset.
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintReceiptsUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Income Tax Receipt

        public StringDataContract PrintIncomeTaxReceiptHeader
        {
            get
            {
                // The caption comes from the enum member PrintIncomeTaxReceipt, but the
                // command, parameter, id and key tip use PrintIncomeTaxReceiptUniqueId. Keep the
                // two names paired when renaming either.
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintIncomeTaxReceipt));
            }
        }

        public CompositeCommand PrintIncomeTaxReceiptCommand
        {
            get
            {
                // Fetched by the income tax receipt id, which is also the key for the parameter
                // below.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintIncomeTaxReceiptUniqueId);
            }
        }

        public object PrintIncomeTaxReceiptCommandParameter
        {
            get
            {
                // This entry passes a parameter of its own to the command, looked up by the same
                // id.
                return this.ButtonHardCodedCollection.GetCommandParameter(this.ButtonHardCodedCollection.PrintIncomeTaxReceiptUniqueId);
            }
        }

        public Guid PrintIncomeTaxReceiptUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintIncomeTaxReceiptUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintIncomeTaxReceiptKeyTip
        {
            get
            {
                // Same key tip layout as the other print entries, keyed by the income tax receipt
                // id.
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintIncomeTaxReceiptUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Receipt Advanced Option

        /// <summary>
        /// Advanced option entry with its caption, command, parameter, id and key tip, all read
        /// from the shared collection.
        /// </summary>
        public StringDataContract PrintReceiptAdvancedOptionHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintReceiptAdvancedOption));
            }
        }

        public CompositeCommand PrintReceiptAdvancedOptionCommand
        {
            get
            {
                // Command for the advanced option entry; its parameter comes from the next
                // property under the same id.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintReceiptAdvancedOptionUniqueId);
            }
        }

        public object PrintReceiptAdvancedOptionCommandParameter
        {
            get
            {
                // Parameter supplied to the advanced option command, looked up by
                // PrintReceiptAdvancedOptionUniqueId.
                return this.ButtonHardCodedCollection.GetCommandParameter(this.ButtonHardCodedCollection.PrintReceiptAdvancedOptionUniqueId);
            }
        }

        public Guid PrintReceiptAdvancedOptionUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintReceiptAdvancedOptionUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintReceiptAdvancedOptionKeyTip
        {
            get
            {
                // Key tip keyed by the advanced option id, placed left with the shared offset.
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintReceiptAdvancedOptionUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Receipt Print Preview

        /// <summary>
        /// Print preview entry follows the same five-property pattern as the other receipt entries
        /// that take a parameter.
        /// </summary>
        public StringDataContract PrintReceiptPrintPreviewHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintReceiptPrintPreview));
            }
        }

        public CompositeCommand PrintReceiptPrintPreviewCommand
        {
            get
            {
                // Command for the print preview entry, fetched by
                // PrintReceiptPrintPreviewUniqueId.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintReceiptPrintPreviewUniqueId);
            }
        }

        public object PrintReceiptPrintPreviewCommandParameter
        {
            get
            {
                // The parameter lookup uses the same id as the command, so both must be registered
                // under it.
                return this.ButtonHardCodedCollection.GetCommandParameter(this.ButtonHardCodedCollection.PrintReceiptPrintPreviewUniqueId);
            }
        }

        public Guid PrintReceiptPrintPreviewUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintReceiptPrintPreviewUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintReceiptPrintPreviewKeyTip
        {
            get
            {
                // Fresh key tip per read, same left placement and offset as the rest of the menu.
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintReceiptPrintPreviewUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Filing Card

        /// <summary>
        /// Print Pharmacist command group header.
        /// </summary>
        public StringDataContract PrintPharmacistCommandGroupHeader
        {
            // Caption for the pharmacist group, which holds the filing card entries below.
            get
            {
                // Comes from ButtonCommandGroup.PrintPharmacist through EnumHelper, like the other
                // group headers in this file.
                return EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.PrintPharmacist);
            }
        }

        /// <summary>
        /// Print filing card header.
        /// </summary>
        public StringDataContract PrintFilingCardHeader
        {
            // Caption text is looked up by ButtonCommandEnum.PrintFilingCard, independent of the
            // filing card Guid used below.
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintFilingCard));
            }
        }

        /// <summary>
        /// Id for the filing card entry; its key tip below is fetched with it.
        /// </summary>
        public Guid PrintFilingCardUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintFilingCardUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintFilingCardKeyTip
        {
            get
            {
                // Key tip keyed by the filing card id, with the shared left placement and offset.
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintFilingCardUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        /// <summary>
        /// The only enabled flag computed in this file. It is a plain getter, so a binding picks up
        /// a context change only when the property is read again.
        /// </summary>
        public bool IsPrintFilingCardHeaderEnabled
        {
            get
            {
                // The filing card entry is enabled only when CurrentContext is Patient.
                // Any other context disables it, and it has no other condition.
                return this.CurrentContext == ButtonCommandContext.Patient;
            }
        }

        #endregion

        #region Menu Filing Card Narcotic

        /// <summary>
        /// Narcotic filing card entry: caption, command, id and key tip, with no command parameter
        /// property.
        /// </summary>
        public StringDataContract PrintFilingCardNarcoticHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintFilingCardNarcotic));
            }
        }

        public CompositeCommand PrintFilingCardNarcoticCommand
        {
            get
            {
                // Command fetched by the narcotic filing card id, the same key as its key tip.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintFilingCardNarcoticUniqueId);
            }
        }

        public Guid PrintFilingCardNarcoticUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintFilingCardNarcoticUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintFilingCardNarcoticKeyTip
        {
            get
            {
                // Fresh key tip per read, keyed by the narcotic filing card id.
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintFilingCardNarcoticUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Filing Card Transfer

        /// <summary>
        /// Transfer filing card entry, built the same way as the narcotic one, with no parameter
        /// property.
        /// </summary>
        public StringDataContract PrintFilingCardTransferHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintFilingCardTransfer));
            }
        }

        public CompositeCommand PrintFilingCardTransferCommand
        {
            get
            {
                // Command fetched by PrintFilingCardTransferUniqueId.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintFilingCardTransferUniqueId);
            }
        }

        public Guid PrintFilingCardTransferUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintFilingCardTransferUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintFilingCardTransferKeyTip
        {
            get
            {
                // Key tip for the transfer entry, placed left with the shared offset.
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintFilingCardTransferUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Filing Card Verbal

        /// <summary>
        /// Verbal filing card entry, which unlike the two before it also exposes a command
        /// parameter.
        /// </summary>
        public StringDataContract PrintFilingCardVerbalHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintFilingCardVerbal));
            }
        }

        public CompositeCommand PrintFilingCardVerbalCommand
        {
            get
            {
                // Command for the verbal entry; its parameter comes from the next property under
                // the same id.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintFilingCardVerbalUniqueId);
            }
        }

        public object PrintFilingCardVerbalCommandParameter
        {
            get
            {
                // Parameter for the verbal filing card command, looked up by
                // PrintFilingCardVerbalUniqueId.
                return this.ButtonHardCodedCollection.GetCommandParameter(this.ButtonHardCodedCollection.PrintFilingCardVerbalUniqueId);
            }
        }

        public Guid PrintFilingCardVerbalUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintFilingCardVerbalUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintFilingCardVerbalKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintFilingCardVerbalUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Filing Card Signed

        /// <summary>
        /// Signed filing card entry, which also carries a command parameter.
        /// </summary>
        public StringDataContract PrintFilingCardSignedHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintFilingCardSigned));
            }
        }

        public CompositeCommand PrintFilingCardSignedCommand
        {
            get
            {
                // Command fetched by the signed filing card id.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintFilingCardSignedUniqueId);
            }
        }

        public object PrintFilingCardSignedCommandParameter
        {
            get
            {
                // Parameter for the signed entry, keyed by the same id as its command and key tip.
                return this.ButtonHardCodedCollection.GetCommandParameter(this.ButtonHardCodedCollection.PrintFilingCardSignedUniqueId);
            }
        }

        public Guid PrintFilingCardSignedUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintFilingCardSignedUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintFilingCardSignedKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintFilingCardSignedUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Filing Card Pharmaceutical Assessment OTC

        /// <summary>
        /// Pharmaceutical assessment filing card entry: caption, command, id and key tip, with no
        /// parameter property.
        /// </summary>
        public StringDataContract PrintFilingCardPharmaceuticalAssessmentOTCHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintFilingCardPharmaceuticalAssessmentOTC));
            }
        }

        public CompositeCommand PrintFilingCardPharmaceuticalAssessmentOTCCommand
        {
            get
            {
                // Command fetched by the pharmaceutical assessment id, the same key as its key tip
                // below.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintFilingCardPharmaceuticalAssessmentOTCUniqueId);
            }
        }

        public Guid PrintFilingCardPharmaceuticalAssessmentOTCUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintFilingCardPharmaceuticalAssessmentOTCUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintFilingCardPharmaceuticalAssessmentOTCKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintFilingCardPharmaceuticalAssessmentOTCUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Compliance Pack Preparation

        /// <summary>
        /// Compliance pack preparation appears as two ribbon entries that share one caption. The
        /// visibility flags below make sure at most one of them shows at a time.
        /// </summary>
        public StringDataContract PrintCompliancePackPreparationHeader
        {
            get
            {
                // This caption key is also used by the from-tab entry further down, so both
                // entries display the same text.
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCompliancePackPreparation));
            }
        }

        public CompositeCommand PrintCompliancePackPreparationCommand
        {
            get
            {
                // Command for the general compliance pack entry, fetched by its own id, which
                // differs from the from-tab entry's id.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintCompliancePackPreparationUniqueId);
            }
        }

        public Guid PrintCompliancePackPreparationUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintCompliancePackPreparationUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintCompliancePackPreparationKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintCompliancePackPreparationUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        /// <summary>
        /// Visible only when the shared button is visible and the active view is not the compliance
        /// pack view.
        /// </summary>
        public bool IsPrintCompliancePackPreparationVisible
        {
            get
            {
                // The IsVisible flag of the single PrintCompliancePackPreparation button gates
                // both this entry and the from-tab entry. When it is false, both flags return
                // false.
                if (ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCompliancePackPreparation).IsVisible)
                {
                    // The view key is compared as text against the enum member name. For example,
                    // with ActiveViewKey "CompliancePack" this returns false, so this entry hides
                    // while the from-tab entry shows.
                    return this.ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.CompliancePack.ToString();
                }

                // When the button itself is hidden, this entry is hidden in every view.
                return false;
            }
        }

        #endregion

        #region Menu Print Compliance Pack Preparation From Patient Compliance Pack Tab

        /// <summary>
        /// The from-tab entry reuses the general entry's caption, so the two read the same on
        /// screen and differ only in command, id and visibility.
        /// </summary>
        public StringDataContract PrintCompliancePackPreparationFromPatientCompliancePackTabHeader
        {
            get
            {
                // Keyed by ButtonCommandEnum.PrintCompliancePackPreparation on purpose, the same
                // key as the general entry's caption.
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCompliancePackPreparation));
            }
        }

        public CompositeCommand PrintCompliancePackPreparationFromPatientCompliancePackTabCommand
        {
            get
            {
                // Uses the from-tab id, so this button runs a different command from the general
                // compliance pack entry even though the caption is shared.
                return this.ButtonHardCodedCollection.GetCommand(
                    this.ButtonHardCodedCollection.PrintCompliancePackPreparationFromPatientCompliancePackTabUniqueId);
            }
        }

        public Guid PrintCompliancePackPreparationFromPatientCompliancePackTabUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintCompliancePackPreparationFromPatientCompliancePackTabUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintCompliancePackPreparationFromPatientCompliancePackTabKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintCompliancePackPreparationFromPatientCompliancePackTabUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        /// <summary>
        /// Mirror of IsPrintCompliancePackPreparationVisible: it checks the same button flag but
        /// uses equality instead of inequality on the view key.
        /// </summary>
        public bool IsPrintCompliancePackPreparationFromPatientCompliancePackTabVisible
        {
            get
            {
                // Hiding the shared button hides both compliance pack entries, because both flags
                // check this same IsVisible first.
                if (ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCompliancePackPreparation).IsVisible)
                {
                    // When the button is visible, exactly one of the two flags is true. This one
                    // is true only while ActiveViewKey matches the CompliancePack member name.
                    return this.ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.CompliancePack.ToString();
                }

                // The button is hidden, so the from-tab entry is hidden regardless of the active
                // view.
                return false;
            }
        }

        #endregion

        #region Menu Print Compound Preparation Sheet
        /// <summary>
        /// Compound preparation sheet entry: caption, command, id and key tip, with no parameter
        /// property.
        /// </summary>
        public StringDataContract PrintCompoundPreparationSheetHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintCompoundPreparationSheet));
            }
        }

        public CompositeCommand PrintCompoundPreparationSheetCommand
        {
            get
            {
                // Command fetched by PrintCompoundPreparationSheetUniqueId.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintCompoundPreparationSheetUniqueId);
            }
        }

        public Guid PrintCompoundPreparationSheetUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintCompoundPreparationSheetUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintCompoundPreparationSheetKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintCompoundPreparationSheetUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region 3rd Party Command Group

        /// <summary>
        /// 3rd Party command group header.
        /// </summary>
        public StringDataContract PrintThirdPartyCommandGroupHeader
        {
            // Third party group caption. This region holds only the header; the authorization and
            // record entries follow in their own regions.
            get
            {
                // Comes from ButtonCommandGroup.PrintThirdParty through EnumHelper, like the
                // receipts and pharmacist group headers.
                return EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.PrintThirdParty);
            }
        }

        #endregion

        #region Menu Print Authorization Code Request

        /// <summary>
        /// Authorization code request entry: caption, command, id and key tip, with no parameter
        /// property.
        /// </summary>
        public StringDataContract PrintAuthorizationCodeRequestHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintAuthorizationCodeRequest));
            }
        }

        public CompositeCommand PrintAuthorizationCodeRequestCommand
        {
            get
            {
                // Command fetched by the authorization code request id, the same key as its key
                // tip.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintAuthorizationCodeRequestUniqueId);
            }
        }

        public Guid PrintAuthorizationCodeRequestUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintAuthorizationCodeRequestUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintAuthorizationCodeRequestKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintAuthorizationCodeRequestUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Authorization Code Request For Specific Product

        /// <summary>
        /// Product-specific authorization request entry. It has its own enum value and id, separate
        /// from the general authorization request entry above.
        /// </summary>
        public StringDataContract PrintAuthorizationCodeRequestForSpecificProductHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintAuthorizationCodeRequestForSpecificProduct));
            }
        }

        public CompositeCommand PrintAuthorizationCodeRequestForSpecificProductCommand
        {
            get
            {
                // Uses the product-specific id, so it runs a different command from the general
                // authorization request button.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintAuthorizationCodeRequestForSpecificProductUniqueId);
            }
        }

        public Guid PrintAuthorizationCodeRequestForSpecificProductUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintAuthorizationCodeRequestForSpecificProductUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintAuthorizationCodeRequestForSpecificProductKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintAuthorizationCodeRequestForSpecificProductUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Medication Administration Record

        /// <summary>
        /// Medication administration record entry, built on the same caption, command, id and key
        /// tip pattern.
        /// </summary>
        public StringDataContract PrintMedicationAdministrationRecordHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintMedicationAdministrationRecord));
            }
        }

        public CompositeCommand PrintMedicationAdministrationRecordCommand
        {
            get
            {
                // Command fetched by PrintMedicationAdministrationRecordUniqueId.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintMedicationAdministrationRecordUniqueId);
            }
        }

        public Guid PrintMedicationAdministrationRecordUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintMedicationAdministrationRecordUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintMedicationAdministrationRecordKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintMedicationAdministrationRecordUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Pillbox Justification

        /// <summary>
        /// Pillbox justification entry: caption, command, id and key tip, with no parameter
        /// property.
        /// </summary>
        public StringDataContract PrintPillboxJustificationHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintPillboxJustification));
            }
        }

        public CompositeCommand PrintPillboxJustificationCommand
        {
            get
            {
                // Command fetched by the pillbox justification id, which also keys its key tip.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintPillboxJustificationUniqueId);
            }
        }

        public Guid PrintPillboxJustificationUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintPillboxJustificationUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintPillboxJustificationKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintPillboxJustificationUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Chronic Service Justification

        /// <summary>
        /// Chronic service justification entry, following the same pattern as the pillbox
        /// justification entry.
        /// </summary>
        public StringDataContract PrintChronicServiceJustificationHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintChronicServiceJustification));
            }
        }

        public CompositeCommand PrintChronicServiceJustificationCommand
        {
            get
            {
                // Command fetched by PrintChronicServiceJustificationUniqueId.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintChronicServiceJustificationUniqueId);
            }
        }

        public Guid PrintChronicServiceJustificationUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintChronicServiceJustificationUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintChronicServiceJustificationKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintChronicServiceJustificationUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Refill Authorization

        /// <summary>
        /// Refill authorization entry: caption, command, id and key tip.
        /// </summary>
        public StringDataContract PrintRefillAuthorizationHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintRefillAuthorization));
            }
        }

        public CompositeCommand PrintRefillAuthorizationCommand
        {
            get
            {
                // Command fetched by the refill authorization id, the same key as its key tip.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintRefillAuthorizationUniqueId);
            }
        }

        public Guid PrintRefillAuthorizationUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintRefillAuthorizationUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintRefillAuthorizationKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintRefillAuthorizationUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Transfer Out

        /// <summary>
        /// Transfer out entry, separate from the transfer filing card entry, with its own enum
        /// value and id.
        /// </summary>
        public StringDataContract PrintTransferOutHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintTransferOut));
            }
        }

        public CompositeCommand PrintTransferOutCommand
        {
            get
            {
                // Command fetched by PrintTransferOutUniqueId.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintTransferOutUniqueId);
            }
        }

        public Guid PrintTransferOutUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintTransferOutUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintTransferOutKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintTransferOutUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Patient Advices

        /// <summary>
        /// Patient advices entry: caption, command, id and key tip, with no parameter property.
        /// </summary>
        public StringDataContract PrintPatientAdvicesHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintPatientAdvices));
            }
        }

        public CompositeCommand PrintPatientAdvicesCommand
        {
            get
            {
                // Command fetched by the patient advices id, which also keys its key tip.
                return this.ButtonHardCodedCollection.GetCommand(this.ButtonHardCodedCollection.PrintPatientAdvicesUniqueId);
            }
        }

        public Guid PrintPatientAdvicesUniqueId
        {
            get { return this.ButtonHardCodedCollection.PrintPatientAdvicesUniqueId; }
        }

        /// <summary>
        /// Key tip given to button
        /// </summary>
        public KeyTip PrintPatientAdvicesKeyTip
        {
            get
            {
                return new KeyTip()
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(this.ButtonHardCodedCollection.PrintPatientAdvicesUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        #endregion

        #region Menu Print Lab Results
                        
        /// <summary>
        /// Lab results exposes only its caption in this file, looked up by
        /// ButtonCommandEnum.PrintLabResults like the other button captions.
        /// </summary>
        public StringDataContract PrintLabResultsHeader
        {
            get
            {
                return this.GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PrintLabResults));
            }
        }
        #endregion

        #endregion
    }
}
