/*
 * Supplies the ribbon bindings for the lab test, vaccination, care plan note, notification and
 * work order buttons of the Others command group. Each button exposes a set of computed
 * properties: a header from GetButtonText, a Prism CompositeCommand and a Guid taken from
 * ButtonHardCodedCollection, a KeyTip built from the key sequence stored under that Guid, and a
 * visibility flag. A button's visibility joins its own IsVisible entry with a test of
 * ApplicationContext.ActiveViewKey against ViewportViews names. Group flags OR their buttons'
 * flags and then apply their own view test. Nothing is cached, so every getter reads the
 * collection and the active view at the moment a binding asks for it.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF.KeyTips;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Windows.Controls.Primitives;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    public partial class ShellRibbonMenuViewModel
    {
        // CommandGroup.Others

        // LabTest
        // ButtonCommand.LabTestCreate
        public bool IsOthersLabTestCommandGroupVisible
        {
            // The group shows only when at least one of its five buttons is visible and the active
            // view is one of six views. For example, in PrescriptionRead with the LabTestCreate
            // entry visible, IsOthersLabTestCreateVisible is false but
            // IsOthersLabTestRxCreateVisible is true, so the group still shows.
            get
            {
                // Views are matched by comparing ActiveViewKey with each enum member's ToString
                // name using ordinary case-sensitive string equality, so a key that differs from a
                // ViewportViews name in spelling or case matches none of them. Each child flag
                // already limits itself to views inside this list. The outer test therefore keeps
                // the group inside these six views even if a child's own list is widened.
                return (IsOthersLabTestCreateVisible ||
                    IsOthersLabTestRxCreateVisible ||
                    IsOthersLabTestClinicalServiceCreateVisible ||
                    IsOthersManagePatientLabReferenceRangesVisible ||
                    IsOthersManageLabTestVisible) &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTests.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.VaccinationView.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTestsManager.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.WorkOrdersView.ToString());
            }
        }
        /// <summary>
        /// The header comes from the LabTestCreate entry through GetButtonText.
        /// </summary>
        public StringDataContract OthersLabTestCreateHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.LabTestCreate));
        /// <summary>
        /// The command is looked up by Guid while the header and visibility are looked up by
        /// ButtonCommandEnum, so both keys must point at the same button for the label and the
        /// action to agree.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersLabTestCreateCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.LabTestCreateUniqueId);
        /// <summary>
        /// This is the same Guid that the command and key tip lookups use, so all three stay tied
        /// to one collection entry.
        /// </summary>
        public Guid OthersLabTestCreateUniqueId => ButtonHardCodedCollection.LabTestCreateUniqueId;
        /// <summary>
        /// A new KeyTip is built on every read, with KeySequence taken from the key tip stored for
        /// this Guid. The tooltip sits to the left at the class's ToolTipHorizontalOffset, and
        /// every KeyTip in this group uses that placement and offset.
        /// </summary>
        public KeyTip OthersLabTestCreateKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.LabTestCreateUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// All three lab test create buttons test the IsVisible flag of the single LabTestCreate
        /// entry, so setting that one flag to false hides all three. They differ only in the views
        /// they accept and the Guid that their command and key tip come from.
        /// </summary>
        public bool IsOthersLabTestCreateVisible
        {
            // Because && short-circuits, the view test runs only when the entry's flag is true.
            // With the flag true and ActiveViewKey equal to the LabTestsManager name, the result
            // is true. In PrescriptionRead it is false whatever the flag says.
            get
            {
                // This is narrower than the group's view list. PrescriptionRead and
                // ProfessionalServices are left out because the Rx and clinical-service variants
                // below cover those two views. Each of the three create buttons therefore appears
                // in its own views only.
                return ButtonHardCodedCollection.GetButton(ButtonCommandEnum.LabTestCreate).IsVisible &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTests.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.VaccinationView.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTestsManager.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.WorkOrdersView.ToString());
            }
        }

        // ButtonCommand.LabTestRxCreate
        public StringDataContract OthersLabTestRxCreateHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.LabTestCreate));
        /// <summary>
        /// The command comes from LabTestRxCreateUniqueId, so in PrescriptionRead a header read
        /// from the LabTestCreate entry starts this command and not the plain create command.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersLabTestRxCreateCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.LabTestRxCreateUniqueId);
        /// <summary>
        /// This Guid is used for both the command and the key tip lookups of the Rx variant.
        /// </summary>
        public Guid OthersLabTestRxCreateUniqueId => ButtonHardCodedCollection.LabTestRxCreateUniqueId;
        /// <summary>
        /// The key sequence is stored under the Rx Guid, so it can differ from the plain create
        /// button's key tip even though the header reads from the same entry.
        /// </summary>
        public KeyTip OthersLabTestRxCreateKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.LabTestRxCreateUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// This flag is true in one view only, PrescriptionRead, and only when the shared
        /// LabTestCreate entry is visible.
        /// </summary>
        public bool IsOthersLabTestRxCreateVisible
        {
            get
            {
                // For example, with ActiveViewKey equal to the PrescriptionRead name and the flag
                // true, the result is true. In LabTests, ProfessionalServices or any other view it
                // is false.
                return ButtonHardCodedCollection.GetButton(ButtonCommandEnum.LabTestCreate).IsVisible &&
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString();
            }
        }

        // ButtonCommand.LabTestClinicalServiceCreate
        public StringDataContract OthersLabTestClinicalServiceCreateHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.LabTestCreate));
        /// <summary>
        /// The command, the Guid and the key tip of this button all come from
        /// LabTestCLinicalServiceCreateUniqueId, spelled as it stands in the collection.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersLabTestClinicalServiceCreateCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.LabTestCLinicalServiceCreateUniqueId);
        public Guid OthersLabTestClinicalServiceCreateUniqueId => ButtonHardCodedCollection.LabTestCLinicalServiceCreateUniqueId;
        public KeyTip OthersLabTestClinicalServiceCreateKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.LabTestCLinicalServiceCreateUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// This flag is true only in ProfessionalServices, and it depends on the LabTestCreate
        /// entry rather than an entry of its own.
        /// </summary>
        public bool IsOthersLabTestClinicalServiceCreateVisible
        {
            get
            {
                // In ProfessionalServices with the LabTestCreate flag true, this button shows and
                // the other two create variants are hidden, because neither of them accepts that
                // view.
                return ButtonHardCodedCollection.GetButton(ButtonCommandEnum.LabTestCreate).IsVisible &&
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString();
            }
        }

        // ButtonCommand.ManagePatientLabReferenceRanges
        public StringDataContract OthersManagePatientLabReferenceRangesHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ManagePatientLabReferenceRanges));
        /// <summary>
        /// The reference range command has its own Guid and its own ButtonCommandEnum entry, so it
        /// does not depend on any of the create buttons' flags.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersManagePatientLabReferenceRangesCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.ManagePatientLabReferenceRangesUniqueId);
        public Guid OthersManagePatientLabReferenceRangesUniqueId => ButtonHardCodedCollection.ManagePatientLabReferenceRangesUniqueId;
        /// <summary>
        /// The KeyTip is built fresh on each read with the same left placement and offset as the
        /// other buttons.
        /// </summary>
        public KeyTip OthersManagePatientLabReferenceRangesKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.ManagePatientLabReferenceRangesUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// This flag accepts the full six-view list that the lab test group itself checks.
        /// </summary>
        public bool IsOthersManagePatientLabReferenceRangesVisible
        {
            get
            {
                // The button can show in a view where all three create variants are hidden. For
                // example, in WorkOrdersView with the LabTestCreate flag false, this button's flag
                // alone keeps the lab test group visible.
                return ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ManagePatientLabReferenceRanges).IsVisible &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTests.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.VaccinationView.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTestsManager.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.WorkOrdersView.ToString());
            }
        }

        // ButtonCommand.ManageLabTest
        public StringDataContract OthersManageLabTestHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ManageLabTest));
        /// <summary>
        /// The command is resolved through ManageLabTestUniqueId, while the header and visibility
        /// read the ManageLabTest enum entry.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersManageLabTestCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.ManageLabTestUniqueId);
        public Guid OthersManageLabTestUniqueId => ButtonHardCodedCollection.ManageLabTestUniqueId;
        public KeyTip OthersManageLabTestKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.ManageLabTestUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// Like the reference range button, this flag uses the six-view list and its own entry's
        /// IsVisible.
        /// </summary>
        public bool IsOthersManageLabTestVisible
        {
            get
            {
                // This is the last of the five flags that IsOthersLabTestCommandGroupVisible ORs
                // together.
                return ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ManageLabTest).IsVisible &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTests.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.VaccinationView.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTestsManager.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.WorkOrdersView.ToString());
            }
        }

        // ButtonCommand.DsqLabResults
        public StringDataContract OthersDsqLabResultsHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.DsqLabResults));
        /// <summary>
        /// The DsqLabResults command is resolved by its own Guid, like the other buttons.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersDsqLabResultsCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.DsqLabResultsUniqueId);
        public Guid OthersDsqLabResultsUniqueId => ButtonHardCodedCollection.DsqLabResultsUniqueId;
        public KeyTip OthersDsqLabResultsKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.DsqLabResultsUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// This flag has no view test at all, so it follows the entry's IsVisible in every view,
        /// including Shell. It is not among the flags that IsOthersLabTestCommandGroupVisible ORs
        /// together.
        /// </summary>
        public bool IsOthersDsqLabResultsVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.DsqLabResults).IsVisible;

        // Vaccine
        // ButtonCommand.VaccineAdd
        public StringDataContract OthersVaccinationCommandGroupHeader => EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.Vaccination);
        /// <summary>
        /// The group flag requires IsOthersVaccineAddVisible, which already demands
        /// VaccinationView. The group therefore has the same value as that one button flag.
        /// </summary>
        public bool IsOthersVaccinationCommandGroupVisible
        {
            get
            {
                // In VaccinationView with the VaccineAdd entry visible, the result is true. In any
                // other view the button flag is already false, so && stops before the repeated
                // view test is evaluated.
                return IsOthersVaccineAddVisible &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.VaccinationView.ToString());
            }
        }
        /// <summary>
        /// The header text comes from the VaccineAdd entry through GetButtonText.
        /// </summary>
        public StringDataContract OthersVaccineAddHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.VaccineAdd));
        /// <summary>
        /// The command is fetched by VaccineAddUniqueId on every read, so nothing is held here
        /// between reads.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersVaccineAddCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.VaccineAddUniqueId);
        public Guid OthersVaccineAddUniqueId => ButtonHardCodedCollection.VaccineAddUniqueId;
        public KeyTip OthersVaccineAddKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.VaccineAddUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// This is the only button flag in this file that accepts VaccinationView alone.
        /// </summary>
        public bool IsOthersVaccineAddVisible
        {
            get
            {
                // Vaccine add is limited to VaccinationView, even though the lab and care
                // plan groups also show in that view.
                return ButtonHardCodedCollection.GetButton(ButtonCommandEnum.VaccineAdd).IsVisible &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.VaccinationView.ToString());
            }
        }

        // CarePlanNote
        // ButtonCommand.CarePlanCreate
        public StringDataContract OthersCarePlanNoteCommandGroupHeader => EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.CarePlanNote);
        /// <summary>
        /// The care plan note group ORs four button flags, and each of them uses the same six views
        /// as the group's own test. Any visible care plan button therefore makes the group visible.
        /// </summary>
        public bool IsOthersCarePlanNoteCommandGroupVisible
        {
            get
            {
                // For example, in LabTestsManager with only CarePlanManage visible, the first
                // three operands are false, the fourth is true, and the view test passes, so the
                // group shows.
                return (IsOthersCarePlanCreateVisible ||
                    IsOthersCarePlanNoteCreateVisible ||
                    IsOthersCarePlanNoteDeleteVisible ||
                    IsOthersCarePlanManageVisible) &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTests.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.VaccinationView.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTestsManager.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.WorkOrdersView.ToString());
            }
        }
        /// <summary>
        /// The header comes from the CarePlanCreate entry.
        /// </summary>
        public StringDataContract OthersCarePlanCreateHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CarePlanCreate));
        /// <summary>
        /// The command is fetched by CarePlanCreateUniqueId, a Guid key separate from the
        /// CarePlanCreate enum used for the header and visibility.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersCarePlanCreateCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CarePlanCreateUniqueId);
        public Guid OthersCarePlanCreateUniqueId => ButtonHardCodedCollection.CarePlanCreateUniqueId;
        public KeyTip OthersCarePlanCreateKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CarePlanCreateUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// This flag joins the CarePlanCreate entry's IsVisible with the six-view list.
        /// </summary>
        public bool IsOthersCarePlanCreateVisible
        {
            get
            {
                // Outside those six views, for example in Shell, this returns false without
                // reading any other flag.
                return ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CarePlanCreate).IsVisible &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTests.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.VaccinationView.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTestsManager.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.WorkOrdersView.ToString());
            }
        }

        // ButtonCommand.CarePlanNoteCreate
        public StringDataContract OthersCarePlanNoteCreateHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CarePlanNoteCreate));
        /// <summary>
        /// The command is resolved by CarePlanNoteCreateUniqueId, and the header and visibility are
        /// resolved by the CarePlanNoteCreate enum.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersCarePlanNoteCreateCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CarePlanNoteCreateUniqueId);
        public Guid OthersCarePlanNoteCreateUniqueId => ButtonHardCodedCollection.CarePlanNoteCreateUniqueId;
        public KeyTip OthersCarePlanNoteCreateKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CarePlanNoteCreateUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// This flag uses the same six-view list as the other care plan buttons.
        /// </summary>
        public bool IsOthersCarePlanNoteCreateVisible
        {
            get
            {
                return ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CarePlanNoteCreate).IsVisible &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTests.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.VaccinationView.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTestsManager.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.WorkOrdersView.ToString());
            }
        }

        // ButtonCommand.CarePlanNoteDelete
        public StringDataContract OthersCarePlanNoteDeleteHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CarePlanNoteDelete));
        /// <summary>
        /// The delete command is looked up by CarePlanNoteDeleteUniqueId, the same Guid used for
        /// its parameter and key tip.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersCarePlanNoteDeleteCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CarePlanNoteDeleteUniqueId);
        /// <summary>
        /// This is the only button in this file that exposes a command parameter. It is read from
        /// the collection by Guid on each access and typed as Object, so the command's handler
        /// receives whatever object the collection holds under this Guid.
        /// </summary>
        public Object OthersCarePlanNoteDeleteCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.CarePlanNoteDeleteUniqueId);
        public Guid OthersCarePlanNoteDeleteUniqueId => ButtonHardCodedCollection.CarePlanNoteDeleteUniqueId;
        public KeyTip OthersCarePlanNoteDeleteKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CarePlanNoteDeleteUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// This flag joins the CarePlanNoteDelete entry's IsVisible with the six-view list.
        /// </summary>
        public bool IsOthersCarePlanNoteDeleteVisible
        {
            get
            {
                // When the entry is visible, this returns true in any of the six views and false
                // in all others.
                return ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CarePlanNoteDelete).IsVisible &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTests.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.VaccinationView.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTestsManager.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.WorkOrdersView.ToString());
            }
        }

        // ButtonCommand.CarePlanManage
        public StringDataContract OthersCarePlanManageHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CarePlanManage));
        /// <summary>
        /// The command is resolved by CarePlanManageUniqueId.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersCarePlanManageCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CarePlanManageUniqueId);
        public Guid OthersCarePlanManageUniqueId => ButtonHardCodedCollection.CarePlanManageUniqueId;
        public KeyTip OthersCarePlanManageKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CarePlanManageUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// This is the fourth flag that the care plan note group ORs together.
        /// </summary>
        public bool IsOthersCarePlanManageVisible
        {
            get
            {
                // The view test is identical to the other care plan buttons, so all four appear
                // and disappear across the same views.
                return ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CarePlanManage).IsVisible &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTests.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.VaccinationView.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.LabTestsManager.ToString() ||
                    ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.WorkOrdersView.ToString());
            }
        }

        // Notification
        // ButtonCommand.NotificationSend
        public StringDataContract OthersNotificationCommandGroupHeader => EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.Notification);
        /// <summary>
        /// Unlike the lab and care plan groups, this group uses a negative view test. It is visible
        /// in every view except Shell, including views not named anywhere in this file.
        /// </summary>
        public bool IsOthersNotificationCommandGroupVisible
        {
            get
            {
                // The button flag already excludes Shell, so this result always equals
                // IsOthersNotificationSendVisible.
                return IsOthersNotificationSendVisible &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.Shell.ToString());
            }
        }
        /// <summary>
        /// The header comes from the NotificationSend entry.
        /// </summary>
        public StringDataContract OthersNotificationSendHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.NotificationSend));
        /// <summary>
        /// The command is fetched by NotificationSendUniqueId on every read.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersNotificationSendCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.NotificationSendUniqueId);
        public Guid OthersNotificationSendUniqueId => ButtonHardCodedCollection.NotificationSendUniqueId;
        public KeyTip OthersNotificationSendKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.NotificationSendUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// This flag is true whenever the NotificationSend entry is visible and the active view is
        /// not Shell.
        /// </summary>
        public bool IsOthersNotificationSendVisible
        {
            get
            {
                // For example, with ActiveViewKey equal to the LabTests name, the result is true.
                // With the Shell name, the result is false even when the entry is visible.
                return ButtonHardCodedCollection.GetButton(ButtonCommandEnum.NotificationSend).IsVisible &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.Shell.ToString());
            }
        }

        // WorkOrder
        // ButtonCommand.WorkOrderCreate
        public StringDataContract OthersWorkOrderCommandGroupHeader => EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.WorkOrder);
        /// <summary>
        /// The work order group shows when either the create flag or the update flag is true and
        /// the active view is not Shell.
        /// </summary>
        public bool IsOthersWorkOrderCommandGroupVisible
        {
            get
            {
                // Only Shell is excluded here. Any other active view key passes this test, so the
                // result depends on the two button flags.
                return (IsOthersWorkOrderCreateVisible ||
                    IsOthersWorkOrderUpdateVisible) &&
                    (ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.Shell.ToString());
            }
        }
        /// <summary>
        /// The header comes from the WorkOrderCreate entry through GetButtonText.
        /// </summary>
        public StringDataContract OthersWorkOrderCreateHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.WorkOrderCreate));
        /// <summary>
        /// The command is looked up by WorkOrderCreateUniqueId, the same Guid that the key tip and
        /// the exposed Guid use.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand OthersWorkOrderCreateCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.WorkOrderCreateUniqueId);
        /// <summary>
        /// This exposes the WorkOrderCreate Guid that the command and key tip lookups use.
        /// </summary>
        public Guid OthersWorkOrderCreateUniqueId => ButtonHardCodedCollection.WorkOrderCreateUniqueId;
        /// <summary>
        /// A new KeyTip is built on each read, with the WorkOrderCreate key sequence and the same
        /// left placement and offset as the other buttons.
        /// </summary>
        public KeyTip OthersWorkOrderCreateKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.WorkOrderCreateUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
    }
}
