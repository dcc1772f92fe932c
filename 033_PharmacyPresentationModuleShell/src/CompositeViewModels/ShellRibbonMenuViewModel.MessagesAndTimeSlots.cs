/*
 * Exposes, for data binding, the ribbon entries for work orders, agenda time slots, virtual visits
 * and the messages menu with its fax command group. Each button is described by a group of
 * computed properties: a header, a command, a unique id, a key tip and a visibility flag, all
 * resolved from ButtonHardCodedCollection on every read, with nothing cached in this part of the
 * class. Most visibility properties combine the button's IsVisible flag with a check of
 * ViewModelFactory.ApplicationContext.ActiveViewKey against a ViewportViews member name. A private
 * static helper at the end judges NIHB claiming for the active patient.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF.KeyTips;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Linq;
using System.Windows.Controls.Primitives;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
	public partial class ShellRibbonMenuViewModel : CompositeViewModel
	{
		#region Others Work Order Create
		/// <summary>
		/// Only the button flag decides this, with no screen check, so the create button can show
		/// on any active view.
		/// </summary>
		public bool IsOthersWorkOrderCreateVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.WorkOrderCreate).IsVisible;
		#endregion Others Work Order Create

		#region Others Work Order Update
		/// <summary>
		/// The button entry is found by ButtonCommandEnum, while the command and key tip below are
		/// found by the Guid id. Both keys must name the same button, or the header and the action
		/// would disagree.
		/// </summary>
		public StringDataContract OthersWorkOrderUpdateHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.WorkOrderUpdate)); } }

		/// <summary>
		/// Looked up on every read, so a binding gets whatever command ButtonHardCodedCollection
		/// holds for this id at that moment.
		/// </summary>
		public CompositeCommand OthersWorkOrderUpdateCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.WorkOrderUpdateUniqueId);

		/// <summary>
		/// Passes the same id used by the command and key tip lookups, so the view can tag its
		/// control with the id those lookups use.
		/// </summary>
		public Guid OthersWorkOrderUpdateUniqueId => ButtonHardCodedCollection.WorkOrderUpdateUniqueId;

		/// <summary>
		/// A new KeyTip object is built on every get. Every KeyTip built in this part of the class
		/// uses PlacementMode.Left and the shared ToolTipHorizontalOffset, so the tooltips all open
		/// on the same side at the same distance.
		/// </summary>
		public KeyTip OthersWorkOrderUpdateKeyTip
		{
			get
			{
				// KeySequence is whatever string GetKeyTip returns for the update id. Placement
				// and offset are fixed here, not taken from the button entry.
				return new KeyTip()
				{
					KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.WorkOrderUpdateUniqueId),
					ToolTipPlacementMode = PlacementMode.Left,
					ToolTipHorizontalOffset = ToolTipHorizontalOffset
				};
			}
		}

		/// <summary>
		/// Flag only, like the create button, so update stays available whatever view is active.
		/// </summary>
		public bool IsOthersWorkOrderUpdateVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.WorkOrderUpdate).IsVisible;
		#endregion Others Work Order Update

		#region Others Work Order Copy

		/// <summary>
		/// Same pattern as update: enum WorkOrderCopy for the header and WorkOrderCopyUniqueId for
		/// the command, id and key tip.
		/// </summary>
		public StringDataContract OthersWorkOrderCopyHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.WorkOrderCopy)); } }

		/// <summary>
		/// The Others prefix is only in the property names; the lookup key is the plain copy id.
		/// </summary>
		public CompositeCommand OthersWorkOrderCopyCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.WorkOrderCopyUniqueId);

		public Guid OthersWorkOrderCopyUniqueId => ButtonHardCodedCollection.WorkOrderCopyUniqueId;

		/// <summary>
		/// Rebuilt on each read, like the other key tips here, with the same left placement and
		/// offset.
		/// </summary>
		public KeyTip OthersWorkOrderCopyKeyTip
		{
			get
			{
				return new KeyTip()
				{
					KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.WorkOrderCopyUniqueId),
					ToolTipPlacementMode = PlacementMode.Left,
					ToolTipHorizontalOffset = ToolTipHorizontalOffset
				};
			}
		}

		/// <summary>
		/// Flag only, with no active view check.
		/// </summary>
		public bool IsOthersWorkOrderCopyVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.WorkOrderCopy).IsVisible;
		#endregion

		#region Time Slots Create Time Slots

		/// <summary>
		/// The header property uses the TimeSlots prefix and the command below uses Agenda. The
		/// view must bind to these exact names.
		/// </summary>
		public StringDataContract TimeSlotsCreateTimeSlotsHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateTimeSlots)); } }

		/// <summary>
		/// Resolved from CreateTimeSlotsUniqueId, the same id that TimeSlotsCreateTimeSlotsUniqueId
		/// returns.
		/// </summary>
		public CompositeCommand AgendaCreateTimeSlotsCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateTimeSlotsUniqueId);

		public Guid TimeSlotsCreateTimeSlotsUniqueId => ButtonHardCodedCollection.CreateTimeSlotsUniqueId;

		/// <summary>
		/// Same construction as the other key tips. Only the id passed to GetKeyTip differs.
		/// </summary>
		public KeyTip TimeSlotsCreateTimeSlotsKeyTip
		{
			get
			{
				return new KeyTip()
				{
					KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateTimeSlotsUniqueId),
					ToolTipPlacementMode = PlacementMode.Left,
					ToolTipHorizontalOffset = ToolTipHorizontalOffset
				};
			}
		}

		/// <summary>
		/// Both conditions must hold. The button flag must be set, and the active screen key must
		/// equal the string name of ViewportViews.AgendaView. The key is compared by exact,
		/// case-sensitive string equality, so renaming the enum member changes the match.
		/// </summary>
		public bool IsTimeSlotsCreateTimeSlotsVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateTimeSlots).IsVisible
				&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.AgendaView.ToString();
		#endregion

		#region Time Slots Delete Time Slots

		/// <summary>
		/// Header found through ButtonCommandEnum.DeleteTimeSlots. It must stay paired with
		/// DeleteTimeSlotsUniqueId used below.
		/// </summary>
		public StringDataContract TimeSlotsDeleteTimeSlotsHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.DeleteTimeSlots)); } }

		/// <summary>
		/// The delete command for time slots, resolved by id on each read.
		/// </summary>
		public CompositeCommand AgendaDeleteTimeSlotsCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.DeleteTimeSlotsUniqueId);

		public Guid TimeSlotsDeleteTimeSlotsUniqueId => ButtonHardCodedCollection.DeleteTimeSlotsUniqueId;

		/// <summary>
		/// Fresh instance per read. The sequence comes from the delete id.
		/// </summary>
		public KeyTip TimeSlotsDeleteTimeSlotsKeyTip
		{
			get
			{
				return new KeyTip()
				{
					KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.DeleteTimeSlotsUniqueId),
					ToolTipPlacementMode = PlacementMode.Left,
					ToolTipHorizontalOffset = ToolTipHorizontalOffset
				};
			}
		}

		/// <summary>
		/// Same screen rule as create. Example: with the flag set and ActiveViewKey equal to
		/// "Communications", the right side is false, so the button hides. A null ActiveViewKey
		/// also compares unequal and hides it.
		/// </summary>
		public bool IsTimeSlotsDeleteTimeSlotsVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.DeleteTimeSlots).IsVisible
				&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.AgendaView.ToString();
		#endregion

		#region Agenda New Virtual Visit
		/// <summary>
		/// The header, id and key tip use the Others prefix but the command uses Agenda. All four
		/// resolve through the CreateVirtualVisit entry or its id.
		/// </summary>
		public StringDataContract OthersCreateVirtualVisitHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateVirtualVisit)); } }

		/// <summary>
		/// Bound under the Agenda name although its id is CreateVirtualVisitUniqueId.
		/// </summary>
		public CompositeCommand AgendaNewVirtualVisitCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateVirtualVisitUniqueId);

		public Guid OthersCreateVirtualVisitUniqueId => ButtonHardCodedCollection.CreateVirtualVisitUniqueId;

		public KeyTip OthersCreateVirtualVisitKeyTip
		{
			get
			{
				return new KeyTip()
				{
					KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateVirtualVisitUniqueId),
					ToolTipPlacementMode = PlacementMode.Left,
					ToolTipHorizontalOffset = ToolTipHorizontalOffset
				};
			}
		}

		/// <summary>
		/// Uses the same AgendaView test as the two time slot buttons, so on the agenda screen each
		/// of the three shows or hides by its own flag alone.
		/// </summary>
		public bool IsOthersCreateVirtualVisitVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateVirtualVisit).IsVisible
				&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.AgendaView.ToString();
		#endregion

		#region Messages Menu
		/// <summary>
		/// The menu's own id. The image and key tip below are looked up with it, but the menu has
		/// no command property in this part of the class.
		/// </summary>
		public Guid MessagesMenuUniqueId => ButtonHardCodedCollection.MessagesMenuUniqueId;

		/// <summary>
		/// The label comes from the ButtonCommandType enum through EnumHelper, not from
		/// GetButtonText, so it does not depend on a button entry.
		/// </summary>
		public StringDataContract MessagesMenuText => EnumHelper<ButtonCommandType>.GetStringDataContract(ButtonCommandType.Messages);

		/// <summary>
		/// An image path string from the menu id. The view decides how to load it.
		/// </summary>
		public string MessagesMenuImagePath => ButtonHardCodedCollection.GetImage(ButtonHardCodedCollection.MessagesMenuUniqueId);

		/// <summary>
		/// Returned as a raw string, not a KeyTip object. No placement or offset is set for the
		/// menu itself, unlike its child buttons.
		/// </summary>
		public string MessagesMenuKeyTip => ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.MessagesMenuUniqueId);

		/// <summary>
		/// This property is the only thing that decides the menu's visibility, with no IsVisible
		/// flag involved. It shows on either the PatientMessages screen or the Communications screen.
		/// Its child buttons each limit themselves to one of those two screens.
		/// </summary>
		public bool IsMessagesMenuVisible => ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientMessages.ToString()
												|| ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.Communications.ToString();
		#endregion Messages Menu

		#region Messages fax command group
		/// <summary>
		/// The group header comes from ButtonCommandGroup.Messages through EnumHelper, independent
		/// of any single button.
		/// </summary>
		public StringDataContract MessagesFaxCommandGroupHeader => EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.Messages);

		#region Messages Contacts
		/// <summary>
		/// Header for Contacts, looked up through ButtonCommandEnum.MessagesContacts.
		/// </summary>
		public StringDataContract MessagesContactsHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesContacts)); } }

		/// <summary>
		/// Command resolved by MessagesContactsUniqueId on each read.
		/// </summary>
		public CompositeCommand MessagesContactsCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.MessagesContactsUniqueId);

		public Guid MessagesContactsUniqueId => ButtonHardCodedCollection.MessagesContactsUniqueId;

		/// <summary>
		/// An expression-bodied form of the same KeyTip construction. It still yields a new object
		/// on every get.
		/// </summary>
		public KeyTip MessagesContactsKeyTip => new KeyTip() { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.MessagesContactsUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };

		/// <summary>
		/// Only on the Communications screen. Contacts has no patient file variant.
		/// </summary>
		public bool IsMessagesContactsVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesContacts).IsVisible
				&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.Communications.ToString();
		#endregion Messages Contacts

		#region Messages New Fax
		/// <summary>
		/// Header for the new fax button, from the MessagesNewFax entry.
		/// </summary>
		public StringDataContract MessagesNewFaxHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesNewFax)); } }

		/// <summary>
		/// Command looked up by the new fax id. The view's command binding re-reads it whenever the
		/// property is re-evaluated.
		/// </summary>
		public CompositeCommand MessagesNewFaxCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.MessagesNewFaxUniqueId);

		public Guid MessagesNewFaxUniqueId => ButtonHardCodedCollection.MessagesNewFaxUniqueId;

		/// <summary>
		/// The key sequence comes from the new fax id; placement and offset match the other key
		/// tips.
		/// </summary>
		public KeyTip MessagesNewFaxKeyTip => new KeyTip() { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.MessagesNewFaxUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };

		/// <summary>
		/// Only on the Communications screen, in addition to the button flag.
		/// </summary>
		public bool IsMessagesNewFaxVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesNewFax).IsVisible
				&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.Communications.ToString();
		#endregion Messages New Fax

		#region Attach Patient
		/// <summary>
		/// Header from the MessagesAttachPatient entry.
		/// </summary>
		public StringDataContract MessagesAttachPatientHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesAttachPatient)); } }

		/// <summary>
		/// Attach command resolved by its own id.
		/// </summary>
		public CompositeCommand MessagesAttachPatientCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.MessagesAttachPatientUniqueId);

		public Guid MessagesAttachPatientUniqueId => ButtonHardCodedCollection.MessagesAttachPatientUniqueId;

		/// <summary>
		/// Key tip for attach, built the same way as its neighbours.
		/// </summary>
		public KeyTip MessagesAttachPatientKeyTip => new KeyTip() { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.MessagesAttachPatientUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };

		/// <summary>
		/// Only on the Communications screen.
		/// </summary>
		public bool IsMessagesAttachPatientVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesAttachPatient).IsVisible
				&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.Communications.ToString();
		#endregion Attach patient

		#region Remove Patient Link
		/// <summary>
		/// Header for the Communications version of remove link, from the MessagesRemovePatientLink
		/// entry.
		/// </summary>
		public StringDataContract MessagesRemovePatientLinkHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesRemovePatientLink)); } }

		/// <summary>
		/// Command for the Communications version. The patient file twin resolves a different id,
		/// so each variant carries its own command.
		/// </summary>
		public CompositeCommand MessagesRemovePatientLinkCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.MessagesRemovePatientLinkUniqueId);

		public Guid MessagesRemovePatientLinkUniqueId => ButtonHardCodedCollection.MessagesRemovePatientLinkUniqueId;

		/// <summary>
		/// Its key sequence is looked up separately from the twin's, so the two variants can have
		/// different sequences.
		/// </summary>
		public KeyTip MessagesRemovePatientLinkKeyTip => new KeyTip() { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.MessagesRemovePatientLinkUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };

		/// <summary>
		/// The Communications version. A separate button with its own id serves the PatientMessages
		/// screen.
		/// </summary>
		public bool IsMessagesRemovePatientLinkVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesRemovePatientLink).IsVisible
				&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.Communications.ToString();
		#endregion Remove Patient Link

		#region Remove Patient Link In Patient File
		/// <summary>
		/// Header from the separate MessagesRemovePatientLinkInPatientFile entry, not shared with
		/// the Communications button.
		/// </summary>
		public StringDataContract MessagesRemovePatientLinkInPatientFileHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesRemovePatientLinkInPatientFile)); } }

		/// <summary>
		/// Resolved by MessagesRemovePatientLinkInPatientFileUniqueId, distinct from the
		/// Communications id above.
		/// </summary>
		public CompositeCommand MessagesRemovePatientLinkInPatientFileCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.MessagesRemovePatientLinkInPatientFileUniqueId);

		public Guid MessagesRemovePatientLinkInPatientFileUniqueId => ButtonHardCodedCollection.MessagesRemovePatientLinkInPatientFileUniqueId;

		/// <summary>
		/// Key tip for the patient file variant, from its own id.
		/// </summary>
		public KeyTip MessagesRemovePatientLinkInPatientFileKeyTip => new KeyTip() { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.MessagesRemovePatientLinkInPatientFileUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };

		/// <summary>
		/// The PatientMessages twin of the remove link button. Its id and flag are its own, so one can
		/// be hidden while the other stays visible.
		/// </summary>
		public bool IsMessagesRemovePatientLinkInPatientFileVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesRemovePatientLinkInPatientFile).IsVisible
				&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientMessages.ToString();
		#endregion Remove Patient Link In Patient File

		#region Messages Delete
		/// <summary>
		/// Header for the Communications delete button.
		/// </summary>
		public StringDataContract MessagesDeleteHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesDelete)); } }

		/// <summary>
		/// Delete command for Communications, resolved by MessagesDeleteUniqueId.
		/// </summary>
		public CompositeCommand MessagesDeleteCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.MessagesDeleteUniqueId);

		public Guid MessagesDeleteUniqueId => ButtonHardCodedCollection.MessagesDeleteUniqueId;

		/// <summary>
		/// Key tip from the Communications delete id.
		/// </summary>
		public KeyTip MessagesDeleteKeyTip => new KeyTip() { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.MessagesDeleteUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };

		/// <summary>
		/// Only on Communications. A separate PatientMessages twin follows.
		/// </summary>
		public bool IsMessagesDeleteVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesDelete).IsVisible
				&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.Communications.ToString();

		#endregion Messages Delete

		#region Messages Delete In Patient File
		/// <summary>
		/// Header from the MessagesDeleteInPatientFile entry, so its text can differ from the
		/// Communications delete.
		/// </summary>
		public StringDataContract MessagesDeleteInPatientFileHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesDeleteInPatientFile)); } }

		/// <summary>
		/// Command for the patient file delete, resolved by its own id.
		/// </summary>
		public CompositeCommand MessagesDeleteInPatientFileCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.MessagesDeleteInPatientFileUniqueId);

		public Guid MessagesDeleteInPatientFileUniqueId => ButtonHardCodedCollection.MessagesDeleteInPatientFileUniqueId;

		/// <summary>
		/// The key sequence comes from the patient file delete id, separate from the Communications
		/// delete.
		/// </summary>
		public KeyTip MessagesDeleteInPatientFileKeyTip => new KeyTip() { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.MessagesDeleteInPatientFileUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };

		/// <summary>
		/// Only on the PatientMessages screen. The two delete buttons are never both visible, because
		/// each checks a different screen.
		/// </summary>
		public bool IsMessagesDeleteInPatientFileVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesDeleteInPatientFile).IsVisible
				&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientMessages.ToString();
		#endregion Messages Delete In Patient File

		#region Messages Edit
		/// <summary>
		/// Header for edit, from the MessagesEdit entry.
		/// </summary>
		public StringDataContract MessagesEditHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesEdit)); } }

		/// <summary>
		/// Edit command resolved by MessagesEditUniqueId.
		/// </summary>
		public CompositeCommand MessagesEditCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.MessagesEditUniqueId);

		public Guid MessagesEditUniqueId => ButtonHardCodedCollection.MessagesEditUniqueId;

		/// <summary>
		/// Key tip for edit, same placement and offset as the rest.
		/// </summary>
		public KeyTip MessagesEditKeyTip => new KeyTip() { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.MessagesEditUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };

		/// <summary>
		/// Only on Communications. Edit has no PatientMessages twin.
		/// </summary>
		public bool IsMessagesEditVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesEdit).IsVisible
				&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.Communications.ToString();
		#endregion Messages Edit

		#region Messages Action On Fax
		/// <summary>
		/// Header for the Communications fax action, from the MessagesApplyActionOnFax entry.
		/// </summary>
		public StringDataContract MessagesApplyActionOnFaxHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesApplyActionOnFax)); } }

		/// <summary>
		/// Command resolved by MessagesApplyActionOnFaxUniqueId.
		/// </summary>
		public CompositeCommand MessagesApplyActionOnFaxCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.MessagesApplyActionOnFaxUniqueId);

		public Guid MessagesApplyActionOnFaxUniqueId => ButtonHardCodedCollection.MessagesApplyActionOnFaxUniqueId;

		/// <summary>
		/// Key tip from the Communications fax action id.
		/// </summary>
		public KeyTip MessagesApplyActionOnFaxKeyTip => new KeyTip() { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.MessagesApplyActionOnFaxUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };

		/// <summary>
		/// Only on Communications. A separate PatientMessages twin follows.
		/// </summary>
		public bool IsMessagesApplyActionOnFaxVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesApplyActionOnFax).IsVisible
			&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.Communications.ToString();
		#endregion Messages Action On Fax

		#region Messages Action On Fax In Patient File
		/// <summary>
		/// Header from the MessagesApplyActionOnFaxInPatientFile entry, separate from the
		/// Communications fax action.
		/// </summary>
		public StringDataContract MessagesApplyActionOnFaxInPatientFileHeader { get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesApplyActionOnFaxInPatientFile)); } }

		/// <summary>
		/// Command for the patient file fax action, by its own id.
		/// </summary>
		public CompositeCommand MessagesApplyActionOnFaxInPatientFileCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.MessagesApplyActionOnFaxInPatientFileUniqueId);

		public Guid MessagesApplyActionOnFaxInPatientFileUniqueId => ButtonHardCodedCollection.MessagesApplyActionOnFaxInPatientFileUniqueId;

		/// <summary>
		/// Key tip from the patient file fax action id.
		/// </summary>
		public KeyTip MessagesApplyActionOnFaxInPatientFileKeyTip => new KeyTip() { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.MessagesApplyActionOnFaxInPatientFileUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };

		/// <summary>
		/// Only on the PatientMessages screen, with its own id and flag.
		/// </summary>
		public bool IsMessagesApplyActionOnFaxInPatientFileVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.MessagesApplyActionOnFaxInPatientFile).IsVisible
			&& ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientMessages.ToString();
		#endregion Messages Action On Fax In Patient File

		#endregion End of Messages fax command group

		/// <summary>
		/// Returns true only when all four tests pass in order: an active patient exists and is not
		/// deceased, the patient's card collection is not null, it holds at least one card, and
		/// InsuranceDataHandler.IsNihbCard accepts the first card whose Status is TypeState.Active.
		/// </summary>
		private static bool IsNihbClaimingActive(Context.IApplicationContext applicationContext)
		{
			// If ActivePatient is null, the null-conditional call yields null and null == false is
			// false. The && chain stops there, so the later ActivePatient accesses are not
			// reached. Example: an alive patient with an empty card list fails at Any() and
			// returns false.
			return applicationContext.ActivePatient?.IsDeceased() == false && applicationContext.ActivePatient.PatientCardCollection != null && applicationContext.ActivePatient.PatientCardCollection.Any() &&
				InsuranceDataHandler.IsNihbCard(applicationContext.ActivePatient.PatientCardCollection.FirstOrDefault(pc => pc.Status == TypeState.Active));
		}
	}
}
