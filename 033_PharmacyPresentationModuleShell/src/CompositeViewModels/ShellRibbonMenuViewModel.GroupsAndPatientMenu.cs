/*
 * Decides which ribbon button groups are shown and builds their button view models, along with the
 * entries of the patient drop-down menu, all from the shared ButtonHardCodedCollection table.
 * Group visibility flags are recomputed on every read from CurrentContext, and for some groups
 * also from the active view key or the virtual visit state. Each group's ObservableCollection is
 * built on first read by GetGroupButtonCollection and then reused. GetGroupButtonCollection
 * filters the table by type, sorts by Index, drops rows with no command or no default context, and
 * passes the rest to ConvertToButtonsViewModel. Labels come from GetButtonText, which prefers a
 * conditional label whose condition holds and otherwise uses the command enum's text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF;
using Infrastructure.WPF.KeyTips;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    public partial class ShellRibbonMenuViewModel : CompositeViewModel
    {
        #region [Group Button Collections' Visibility]
        /// <summary>
        /// Unlike the other group flags, this one does not go through
        /// IsGroupButtonCollectionVisible. It is therefore true when CurrentContext is None and
        /// false only in ForegroundWorkflow; for example, None gives true, while ForegroundWorkflow
        /// gives false even if the table has buttons for that context.
        /// </summary>
        public bool IsMenusGroupButtonCollectionVisible
        {
            get { return CurrentContext != ButtonCommandContext.ForegroundWorkflow; }
        }

        /// <summary>
        /// Most group flags below follow this pattern: they pass their ButtonCommandType to
        /// IsGroupButtonCollectionVisible and are re-evaluated on each get. The view only sees a
        /// new value when the context change raises a property notification that a binding
        /// observes.
        /// </summary>
        public bool IsPrintGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.Print); }
        }

        public bool IsPatientGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.Patient); }
        }

        public bool IsRxGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.Rx); }
        }

        public bool IsTherapeuticAdvisorGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.TherapeuticAdvisor); }
        }

        public bool IsProfessionalServicesGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.ProfessionalService); }
        }

        public bool IsPrintProfessionalServicesGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.PrintProfessionalService); }
        }

        /// <summary>
        /// Visibility depends on the current context, while the contents of a group do not. A
        /// group's collection can hold buttons and still be hidden when none of its rows has
        /// CurrentContext as its default context.
        /// </summary>
        private bool IsGroupButtonCollectionVisible(ButtonCommandType type)
        {
            // A None context hides every group that uses this helper before the table is
            // consulted, whatever IsAnyButtonInDefaultContext would say.
            if (CurrentContext == ButtonCommandContext.None)
                return false;

            // The answer comes entirely from the hard-coded table: true when at least one button
            // of this type lists CurrentContext as its default context.
            return ButtonHardCodedCollection.IsAnyButtonInDefaultContext(type, CurrentContext);
        }

        public bool IsPendingTransactionsGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.PendingTransactions); }
        }

        public bool IsAgendaGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.Agenda); }
        }

        public bool IsMessagesGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.Messages); }
        }

        public bool IsTransferGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.Transfer); }
        }

        public bool IsAutomaticDispensersTransactionsGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.AutomaticDispensersTransactions); }
        }

        /// <summary>
        /// This flag is narrower than IsOthersGroupButtonCollectionVisible. It needs the Others
        /// group to be visible and also the patient search view not to be active, so the Others
        /// menu is hidden on that view even when its group would show.
        /// </summary>
        public bool IsOthersMenuButtonCollectionVisible
        {
            // The active view is stored as a string key, so the check compares it with the enum
            // member's name from ToString. If the key were stored in any other form, the
            // comparison would never match and the menu would stay visible.
            get { return IsOthersGroupButtonCollectionVisible && this.ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.PatientSearch.ToString(); }
        }

        public bool IsOthersGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.Others); }
        }

        public bool IsTimeSlotsGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.TimeSlots); }
        }

        /// <summary>
        /// Two conditions must hold: the VirtualVisit group must be valid for the current context,
        /// and the application context must report an active virtual visit. If either is false, the
        /// group is hidden. The second check is only made when the first passes, because of
        /// short-circuit evaluation.
        /// </summary>
        public bool IsVirtualVisitGroupButtonCollectionVisible
        {
            get { return IsGroupButtonCollectionVisible(ButtonCommandType.VirtualVisit) && this.ViewModelFactory.ApplicationContext.IsVirtualVisitActive(); }
        }

        #endregion

        #region [Group Button Collections]

        /// <summary>
        /// The getter builds the collection only while its backing field is null. Later reads
        /// return the same instance, so changes to CurrentContext do not rebuild the buttons; only
        /// the matching visibility flag changes.
        /// </summary>
        public ObservableCollection<ButtonViewModelBase> PrintGroupButtonCollection
        {
            // The ?? together with the assignment caches the result in one expression. Concurrent
            // first reads are not guarded, so two threads could each build a collection, and only
            // the last one assigned would be kept.
            get { return _printGroupButtonCollection ?? (_printGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.Print)); }
        }

        public ObservableCollection<ButtonViewModelBase> PatientGroupButtonCollection
        {
            get { return _patientGroupButtonCollection ?? (_patientGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.Patient)); }
        }

        public ObservableCollection<ButtonViewModelBase> RxGroupButtonCollection
        {
            get { return _rxGroupButtonCollection ?? (_rxGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.Rx)); }
        }

        public ObservableCollection<ButtonViewModelBase> TherapeuticAdvisorGroupButtonCollection
        {
            get { return _therapeuticAdvisorGroupButtonCollection ?? (_therapeuticAdvisorGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.TherapeuticAdvisor)); }
        }

        public ObservableCollection<ButtonViewModelBase> ProfessionalServicesGroupButtonCollection
        {
            get { return _professionalServicesGroupButtonCollection ?? (_professionalServicesGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.ProfessionalService)); }
        }

        public ObservableCollection<ButtonViewModelBase> PrintProfessionalServicesGroupButtonCollection
        {
            get { return _printProfessionalServicesGroupButtonCollection ?? (_printProfessionalServicesGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.PrintProfessionalService)); }
        }

        public ObservableCollection<ButtonViewModelBase> PendingTransactionsGroupButtonCollection
        {
            get { return _pendingTransactionsGroupButtonCollection ?? (_pendingTransactionsGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.PendingTransactions)); }
        }

        public ObservableCollection<ButtonViewModelBase> AgendaGroupButtonCollection
        {
            get { return _agendaGroupButtonCollection ?? (_agendaGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.Agenda)); }
        }

        public ObservableCollection<ButtonViewModelBase> MessagesGroupButtonCollection
        {
            get { return _messagesGroupButtonCollection ?? (_messagesGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.Messages)); }
        }

        public ObservableCollection<ButtonViewModelBase> TransferGroupButtonCollection
        {
            get { return _transferGroupButtonCollection ?? (_transferGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.Transfer)); }
        }

        public ObservableCollection<ButtonViewModelBase> AutomaticDispensersTransactionsGroupButtonCollection
        {
            get { return _automaticDispensersTransactionsGroupButtonCollection ?? (_automaticDispensersTransactionsGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.AutomaticDispensersTransactions)); }
        }

        public ObservableCollection<ButtonViewModelBase> OthersGroupButtonCollection
        {
            get { return _othersGroupButtonCollection ?? (_othersGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.Others)); }
        }

        public ObservableCollection<ButtonViewModelBase> TimeSlotsGroupButtonCollection
        {
            // The VirtualVisit collection is built whether or not a visit is active;
            // IsVirtualVisitGroupButtonCollectionVisible alone decides whether it is shown.
            get { return _timeSlotsGroupButtonCollection ?? (_timeSlotsGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.TimeSlots)); }
        }

        public ObservableCollection<ButtonViewModelBase> VirtualVisitGroupButtonCollection
        {
            get { return _virtualVisitGroupButtonCollection ?? (_virtualVisitGroupButtonCollection = GetGroupButtonCollection(ButtonCommandType.VirtualVisit)); }
        }

        #endregion

        /// <summary>
        /// Always returns a new collection, which is empty when no usable rows match. The lazy
        /// getters above rely on this, so the view never binds to null.
        /// </summary>
        private ObservableCollection<ButtonViewModelBase> GetGroupButtonCollection(ButtonCommandType type)
        {
            var collection = new ObservableCollection<ButtonViewModelBase>();

            // Rows are sorted by Index within the type, and the ribbon order follows that sort.
            // For example, Patient rows with Index 3, 1 and 2 appear as 1, 2, 3. If Index 2 has
            // ButtonCommand None, the ribbon shows 1 and 3, with no gap.
            var allowdedButtons = ButtonHardCodedCollection.ButtonArray.Where(b => b.Type == type).OrderBy(b => b.Index).ToList();
            // A button is built only if it has a real command and it has a default context.
            // Rows with ButtonCommand None, or with no default context, stay in the
            // hard-coded table but never reach the ribbon.
            var visibleButtons = allowdedButtons.Where(g => g.ButtonCommand != ButtonCommandEnum.None && g.DefaultContext != ButtonCommandContext.None).ToList();
            // AddRange is the Prism collection extension imported above. It adds the items one by
            // one, so the new collection raises change notifications for each button.
            collection.AddRange(ConvertToButtonsViewModel(visibleButtons));

            return collection;
        }

        #region [Private Handlers]

        /// <summary>
        /// Each table row is turned into a fresh ButtonViewModel carrying its unique id, label,
        /// icon path, key tip and shortcut overlay. Rows without an Icon get the shell's empty
        /// large ribbon image instead of a null path. Key tips here open above the button, shifted
        /// up by 6, unlike the patient menu items, which open to the left.
        /// </summary>
        private List<ButtonViewModel> ConvertToButtonsViewModel(List<ButtonCommandDataContract> buttons)
        {
            // The label is worked out once, when the view model is created. Because the group
            // collections are cached, a conditional label on a ribbon button keeps the value it
            // had at first build. The patient menu headers below call GetButtonText on every get
            // instead.
            return buttons.Select(button => new ButtonViewModel
            {
                ButtonUniqueId = button.UniqueId,
                Text = GetButtonText(button),
                ImagePath = button.Icon != null ? button.Icon.ImagePath : "/Pharmacy.Presentation.Module.Shell;component/Views/Resources/Images/Ribbon_Empty_Lg.png",
                KeyTip = new KeyTip
                {
                    KeySequence = button.KeyTip,
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Top,
                    ToolTipVerticalOffset = -6
                },
                ShortcutOverlay = button.ShortcutOverlay
            }).ToList();
        }

        /// <summary>
        /// MAB1337623 buttons' label could change depending some conditions.
        /// </summary>
        private StringDataContract GetButtonText(ButtonCommandDataContract button)
        {
            // The order of the conditional list sets precedence: when several conditions hold, the
            // first one in the list wins. An empty list, or one where no condition holds, gives
            // null and leads to the enum text.
            var conditionalButtonText = button.ConditionalButtonTextList.FirstOrDefault(b => b.IsConditionFilled);

            // Verification of conditional button isValid in not conditional -> condition will always be true -> returns the only button label
            return conditionalButtonText == null ? EnumHelper<ButtonCommandEnum>.GetStringDataContract(button.ButtonCommand) : conditionalButtonText.Text;
        }

        #endregion

        /// <summary>
        /// The id of the patient menu itself, separate from the ids of the menu items below. It is
        /// used to look up the menu's own image and key tip.
        /// </summary>
        public Guid PatientMenuUniqueId
        {
            get { return ButtonHardCodedCollection.PatientMenuUniqueId; }
        }

        /// <summary>
        /// The menu title comes from the Patient member of ButtonCommandType, so it matches the
        /// name of the Patient ribbon group rather than any single button label.
        /// </summary>
        public StringDataContract PatientMenuText
        {
            get { return EnumHelper<ButtonCommandType>.GetStringDataContract(ButtonCommandType.Patient); }
        }

        /// <summary>
        /// The image and key tip are looked up by PatientMenuUniqueId on each get, so the table
        /// must contain a row with that id.
        /// </summary>
        public string PatientMenuImagePath
        {
            get { return ButtonHardCodedCollection.GetImage(ButtonHardCodedCollection.PatientMenuUniqueId); }
        }

        public string PatientMenuKeyTip
        {
            get { return ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientMenuUniqueId); }
        }

        /// <summary>
        /// The patient menu is hidden only on the automatic dispensers transactions and pending
        /// transactions views, and shown on every other view. As with the Others menu, the check
        /// compares the string key with the enum names, so a view key stored in another form would
        /// leave the menu visible.
        /// </summary>
        public bool IsPatientMenuVisible
        {
            get { return this.ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.AutomaticDispensersTransactions.ToString() && this.ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.PendingTransactions.ToString(); }
        }

        /// <summary>
        /// This header and PatientAddCommandGroupHeader split the menu into two sections. Their
        /// titles come from ButtonCommandGroup values and not from any button.
        /// </summary>
        public StringDataContract PatientFileCommandGroupHeader
        {
            get { return EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.PatientFile); }
        }

        public StringDataContract PatientCreateHeader
        {
            // The patient menu headers go through GetButtonText, the same as ribbon buttons, so
            // conditional labels apply to them too. GetButton must find a button for
            // PatientCreate, because GetButtonText reads its condition list and command straight
            // away.
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientCreate)); }
        }

        /// <summary>
        /// The command is looked up by unique id, while the header is looked up by
        /// ButtonCommandEnum. Both keys must point to the same table row, or the label would
        /// describe a different action from the one the item runs.
        /// </summary>
        public CompositeCommand PatientCreateCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientCreateUniqueId); }
        }

        /// <summary>
        /// Exposes the item's id to the view, matching the id used to fetch the command and key
        /// tip.
        /// </summary>
        public Guid PatientCreateUniqueId
        {
            get { return ButtonHardCodedCollection.PatientCreateUniqueId; }
        }

        /// <summary>
        /// Menu item key tips open to the left of the item, 37 units across, whereas ribbon buttons
        /// place theirs above. The key sequence comes from the table row with
        /// PatientCreateUniqueId.
        /// </summary>
        public KeyTip PatientCreateKeyTip
        {
            get
            {
                // A new KeyTip object is made on each get. Two reads never return the same
                // instance, and edits to a returned KeyTip are not kept on the next read.
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientCreateUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// Same pattern as PatientCreate: the label is resolved by command enum through
        /// GetButtonText, so it can change with its conditions each time the binding reads it.
        /// </summary>
        public StringDataContract PatientCopyHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientCopy)); }
        }

        /// <summary>
        /// Returns the CompositeCommand registered for the copy row's unique id, so the item runs
        /// whatever commands are attached to that row.
        /// </summary>
        public CompositeCommand PatientCopyCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientCopyUniqueId); }
        }

        public Guid PatientCopyUniqueId
        {
            get { return ButtonHardCodedCollection.PatientCopyUniqueId; }
        }

        public KeyTip PatientCopyKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientCopyUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The merge item follows the same header, command, id and key tip pattern, with
        /// PatientMerge as the enum key and PatientMergeUniqueId as the id key.
        /// </summary>
        public StringDataContract PatientMergeHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientMerge)); }
        }

        public CompositeCommand PatientMergeCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientMergeUniqueId); }
        }

        public Guid PatientMergeUniqueId
        {
            get { return ButtonHardCodedCollection.PatientMergeUniqueId; }
        }

        public KeyTip PatientMergeKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientMergeUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The unmerge entry is keyed by PatientUnmerge and PatientUnmergeUniqueId; both must name
        /// the same row, as for the other entries.
        /// </summary>
        public StringDataContract PatientUnmergeHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientUnmerge)); }
        }

        public CompositeCommand PatientUnmergeCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientUnmergeUniqueId); }
        }

        public Guid PatientUnmergeUniqueId
        {
            get { return ButtonHardCodedCollection.PatientUnmergeUniqueId; }
        }

        public KeyTip PatientUnmergeKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientUnmergeUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The delete entry uses the same pattern. Its header and command come from two separate
        /// lookups that must agree on the row.
        /// </summary>
        public StringDataContract PatientDeleteHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientDelete)); }
        }

        public CompositeCommand PatientDeleteCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientDeleteUniqueId); }
        }

        public Guid PatientDeleteUniqueId
        {
            get { return ButtonHardCodedCollection.PatientDeleteUniqueId; }
        }

        public KeyTip PatientDeleteKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientDeleteUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The title of the add section of the patient menu comes from the Add member of
        /// ButtonCommandGroup.
        /// </summary>
        public StringDataContract PatientAddCommandGroupHeader
        {
            get { return EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.Add); }
        }

        /// <summary>
        /// The add-coverage label is resolved through GetButtonText, so a conditional label whose
        /// condition holds replaces the enum text for this item.
        /// </summary>
        public StringDataContract PatientAddCoverageHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddCoverage)); }
        }

        public CompositeCommand PatientAddCoverageCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientAddCoverageUniqueId); }
        }

        public Guid PatientAddCoverageUniqueId
        {
            get { return ButtonHardCodedCollection.PatientAddCoverageUniqueId; }
        }

        public KeyTip PatientAddCoverageKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientAddCoverageUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The add-allergy entry is looked up by PatientAddAllergy for its label and by
        /// PatientAddAllergyUniqueId for its command and key tip.
        /// </summary>
        public StringDataContract PatientAddAllergyHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddAllergy)); }
        }

        public CompositeCommand PatientAddAllergyCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientAddAllergyUniqueId); }
        }

        public Guid PatientAddAllergyUniqueId
        {
            get { return ButtonHardCodedCollection.PatientAddAllergyUniqueId; }
        }

        public KeyTip PatientAddAllergyKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientAddAllergyUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The medical condition entry follows the same two-key pattern; a header and a command
        /// that disagree would show one action and run another.
        /// </summary>
        public StringDataContract PatientAddMedicalConditionHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddMedicalCondition)); }
        }

        public CompositeCommand PatientAddMedicalConditionCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientAddMedicalConditionUniqueId); }
        }

        public Guid PatientAddMedicalConditionUniqueId
        {
            get { return ButtonHardCodedCollection.PatientAddMedicalConditionUniqueId; }
        }

        public KeyTip PatientAddMedicalConditionKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientAddMedicalConditionUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The consent entry's label is recomputed on each read, and its command comes from the row
        /// with PatientAddConsentUniqueId.
        /// </summary>
        public StringDataContract PatientAddConsentHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddConsent)); }
        }

        public CompositeCommand PatientAddConsentCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientAddConsentUniqueId); }
        }

        public Guid PatientAddConsentUniqueId
        {
            get { return ButtonHardCodedCollection.PatientAddConsentUniqueId; }
        }

        public KeyTip PatientAddConsentKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientAddConsentUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The picture entry is found by PatientAddPicture for its label and by its unique id for
        /// its command, id and key tip.
        /// </summary>
        public StringDataContract PatientAddPictureHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddPicture)); }
        }

        public CompositeCommand PatientAddPictureCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientAddPictureUniqueId); }
        }

        public Guid PatientAddPictureUniqueId
        {
            get { return ButtonHardCodedCollection.PatientAddPictureUniqueId; }
        }

        public KeyTip PatientAddPictureKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientAddPictureUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The customized options entry uses the same lookups. Its key tip opens to the left with
        /// the same 37 offset as the other menu items.
        /// </summary>
        public StringDataContract PatientAddCustomizedOptionsHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddCustomizedOptions)); }
        }

        public CompositeCommand PatientAddCustomizedOptionsCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientAddCustomizedOptionsUniqueId); }
        }

        public Guid PatientAddCustomizedOptionsUniqueId
        {
            get { return ButtonHardCodedCollection.PatientAddCustomizedOptionsUniqueId; }
        }

        public KeyTip PatientAddCustomizedOptionsKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientAddCustomizedOptionsUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The pillbox justification entry resolves its label by enum and its command by unique id,
        /// like the other add items.
        /// </summary>
        public StringDataContract PatientAddPillboxJustificationHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddPillboxJustification)); }
        }

        public CompositeCommand PatientAddPillboxJustificationCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientAddPillboxJustificationUniqueId); }
        }

        public Guid PatientAddPillboxJustificationUniqueId
        {
            get { return ButtonHardCodedCollection.PatientAddPillboxJustificationUniqueId; }
        }

        public KeyTip PatientAddPillboxJustificationKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientAddPillboxJustificationUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The chronic service justification entry also pairs an enum lookup for the label with a
        /// unique id lookup for the command and key tip.
        /// </summary>
        public StringDataContract PatientAddChronicServiceJustificationHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddChronicServiceJustification)); }
        }

        public CompositeCommand PatientAddChronicServiceJustificationCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientAddChronicServiceJustificationUniqueId); }
        }

        public Guid PatientAddChronicServiceJustificationUniqueId
        {
            get { return ButtonHardCodedCollection.PatientAddChronicServiceJustificationUniqueId; }
        }

        public KeyTip PatientAddChronicServiceJustificationKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientAddChronicServiceJustificationUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The add-group entry builds its header from the PatientAddGroup row through
        /// GetButtonText, so conditional labels apply.
        /// </summary>
        public StringDataContract PatientAddGroupHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddGroup)); }
        }

        public CompositeCommand PatientAddGroupCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientAddGroupUniqueId); }
        }

        public Guid PatientAddGroupUniqueId
        {
            get { return ButtonHardCodedCollection.PatientAddGroupUniqueId; }
        }

        public KeyTip PatientAddGroupKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientAddGroupUniqueId),
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 37
                };
            }
        }

        /// <summary>
        /// The pre-authorized refills entry exposes a header, a command and an id. Its header and
        /// command use the enum and unique id keys, which must match the same row.
        /// </summary>
        public StringDataContract PatientAddPreAuthorizedRefillsHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddPreAuthorizedRefills)); }
        }

        /// <summary>
        /// The command is resolved on each get from the table by
        /// PatientAddPreAuthorizedRefillsUniqueId, so the menu item always runs the command
        /// currently registered for that id.
        /// </summary>
        public CompositeCommand PatientAddPreAuthorizedRefillsCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientAddPreAuthorizedRefillsUniqueId); }
        }

        public Guid PatientAddPreAuthorizedRefillsUniqueId
        {
            get { return ButtonHardCodedCollection.PatientAddPreAuthorizedRefillsUniqueId; }
        }
    }
}
