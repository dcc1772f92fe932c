/*
 * Supplies the ribbon's bindable properties for the attach-notes buttons and for the Agenda,
 * Incident, Task Item and Lab Test groups, one set of properties per button slot. Each slot takes
 * its caption from a ButtonCommandEnum entry through GetButtonText. Its command, unique id and key
 * tip are looked up in ButtonHardCodedCollection by the slot's own Guid. A slot is shown only when
 * its button entry's IsVisible flag is set and the application context's ActiveViewKey equals the
 * name of one ViewportViews value, so several slots can share one caption and flag while each
 * appears on a different view. The group properties take each group's caption from EnumHelper and,
 * for the Agenda, Incident and Task Item groups, decide whether the group is shown. Nothing is
 * cached: every getter works its value out again from the collection and the active view each time
 * it is read.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF.KeyTips;
using Unity;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.ViewportManager;
using Telerik.Windows.Controls;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    public partial class ShellRibbonMenuViewModel : CompositeViewModel
    {
        #region Attach Notes Rx 
        /// <summary>
        /// The caption is looked up by button kind (ButtonCommandEnum.AttachNotes), while the
        /// command and key tip lookups below go by this slot's AttachNotesRxUniqueId.
        /// </summary>
        public StringDataContract OthersAttachNotesRxHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachNotes)); }
        }
        /// <summary>
        /// Returns whatever GetCommand yields for this slot's Guid on each read; the AttachNotes
        /// entry used for the caption plays no part in choosing the command.
        /// </summary>
        public CompositeCommand OthersAttachNotesRxCommand { get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.AttachNotesRxUniqueId); } }
        /// <summary>
        /// Returns the same Guid that keys this slot's command and key tip lookups.
        /// </summary>
        public Guid OthersAttachNotesRxUniqueId { get { return ButtonHardCodedCollection.AttachNotesRxUniqueId; } }

        /// <summary>
        /// Builds a new KeyTip on every read: the key sequence comes from GetKeyTip for this slot's
        /// Guid, the tooltip is placed to the left of the control, and the horizontal offset is the
        /// class's ToolTipHorizontalOffset value. Because nothing is stored, two reads return two
        /// distinct objects with the same settings.
        /// </summary>
        public KeyTip OthersAttachNotesRxKeyTip
        {
            get
            {
                var keyTip = new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.AttachNotesRxUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };

                return keyTip;
            }
        }
        /// <summary>
        /// Two conditions, checked in order: the AttachNotes entry must be visible, then the active
        /// view key must equal the name of ViewportViews.PrescriptionRead. For example, with the
        /// flag set and ActiveViewKey "PrescriptionRead" this returns true; on ProfessionalServices
        /// it returns false and the professional service slot is shown instead.
        /// </summary>
        public bool IsOthersAttachNotesRxVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachNotes).IsVisible)
                    return false;

                // Enum ToString yields the member name, and == on strings is an ordinal,
                // case-sensitive comparison, so a null or differently cased ActiveViewKey hides
                // the slot.
                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString();
            }
        }
        #endregion Attach Notes Rx

        #region Attach Notes Professional Service
        public StringDataContract OthersAttachNotesProfessionalServiceHeader
        {
            // The caption is read from the AttachNotes button entry, so it matches the Rx
            // attach-notes caption.
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachNotes)); }
        }
        /// <summary>
        /// Uses its own Guid, so this slot can carry a different command and key sequence from the
        /// Rx attach-notes slot even though the two share one caption.
        /// </summary>
        public CompositeCommand OthersAttachNotesProfessionalServiceCommand { get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.AttachNotesProfessionalServiceUniqueId); } }
        public Guid OthersAttachNotesProfessionalServiceUniqueId { get { return ButtonHardCodedCollection.AttachNotesProfessionalServiceUniqueId; } }

        /// <summary>
        /// Built the same way as the Rx key tip, but keyed by
        /// AttachNotesProfessionalServiceUniqueId.
        /// </summary>
        public KeyTip OthersAttachNotesProfessionalServiceKeyTip
        {
            get
            {
                var keyTip = new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.AttachNotesProfessionalServiceUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };

                return keyTip;
            }
        }
        public bool IsOthersAttachNotesProfessionalServiceVisible
        {
            get
            {
                // Visibility is gated by the AttachNotes button entry's IsVisible flag, and then
                // limited to the professional service review view.
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AttachNotes).IsVisible)
                    return false;

                // With the flag set and ActiveViewKey equal to ProfessionalServices, this
                // attach-notes slot is visible and the Rx one is hidden, because each tests a
                // different view.
                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString();
            }
        }
        #endregion Attach Notes Professional Service

        #region Agenda
        /// <summary>
        /// The group caption comes from the ButtonCommandGroup enum through EnumHelper and not from
        /// any button entry, so it does not depend on the button flags.
        /// </summary>
        public StringDataContract OthersAgendaCommandGroupHeader
        {
            get { return EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.Agenda); }
        }

        /// <summary>
        /// Unlike the Incident and Task Item group checks, this one reads only the active view and
        /// no button entry's IsVisible flag. It returns true for five views: PatientRead,
        /// PrescriptionRead, ProfessionalServices, AgendaView and CarePlanNote. The group can
        /// therefore be reported visible even when every button flag is off.
        /// </summary>
        public bool IsOthersAgendaCommandGroupVisible
        {
            get
            {
                // Each comparison reads ActiveViewKey again through
                // ViewModelFactory.ApplicationContext, and || stops at the first view that
                // matches.
                if (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientRead.ToString() || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString()
                    || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString() || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.AgendaView.ToString()
                    || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.CarePlanNote.ToString())
                    return true;

                // Any other view, or a null ActiveViewKey, ends here.
                return false;
            }
        }
        #endregion Agenda

        #region Create Appointment Patient
        /// <summary>
        /// This is one of five slots that share the CreateAppointment caption and flag; this one
        /// belongs to the patient view.
        /// </summary>
        public StringDataContract OthersCreateAppointmentPatientHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateAppointment)); }
        }
        /// <summary>
        /// Keyed by CreateAppointmentPatientUniqueId, so the patient, Rx, clinical service, care
        /// plan note and agenda appointment slots each resolve their own command.
        /// </summary>
        public CompositeCommand OthersCreateAppointmentPatientCommand { get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateAppointmentPatientUniqueId); } }
        public Guid OthersCreateAppointmentPatientUniqueId { get { return ButtonHardCodedCollection.CreateAppointmentPatientUniqueId; } }

        /// <summary>
        /// A new key tip on each read, keyed by the patient appointment Guid, with the same
        /// placement and offset as the other key tips.
        /// </summary>
        public KeyTip OthersCreateAppointmentPatientKeyTip
        {
            get
            {
                var keyTip = new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateAppointmentPatientUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };

                return keyTip;
            }
        }
        /// <summary>
        /// Turning off the CreateAppointment entry hides this slot and the other four appointment
        /// slots together; with the flag on, only PatientRead shows this one.
        /// </summary>
        public bool IsOthersCreateAppointmentPatientVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateAppointment).IsVisible)
                    return false;

                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientRead.ToString();
            }
        }
        #endregion  Create Appointment Patient

        #region CreateVirtualVisitPatient
        public StringDataContract OthersCreateVirtualVisitPatientHeader
        {
            // Every virtual visit slot reads the CreateVirtualVisit caption and enabled flag, and
            // they are told apart only by unique id and view.
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateVirtualVisit)); }
        }
        /// <summary>
        /// Resolves the patient-view virtual visit command by its own Guid, distinct from the Rx,
        /// clinical service and care plan note virtual visit slots.
        /// </summary>
        public CompositeCommand OthersCreateVirtualVisitPatientCommand { get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateVirtualVisitPatientUniqueId); } }
        public Guid OthersCreateVirtualVisitPatientUniqueId { get { return ButtonHardCodedCollection.CreateVirtualVisitPatientUniqueId; } }

        public KeyTip OthersCreateVirtualVisitPatientKeyTip
        {
            get
            {
                var keyTip = new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateVirtualVisitPatientUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };

                return  keyTip;
            }
        }
        public bool IsOthersCreateVirtualVisitPatientVisible
        {
            get
            {
                // Hiding CreateVirtualVisit hides the virtual visit slot on all four views
                // together.
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateVirtualVisit).IsVisible)
                    return false;

                // On PatientRead, with both entries visible, this slot and the patient appointment
                // slot appear together.
                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientRead.ToString();
            }
        }
        #endregion CreateVirtualVisitPatient

        #region Create Appointment Rx
        /// <summary>
        /// Shares the CreateAppointment caption with the patient slot; only the Guid and the view
        /// differ.
        /// </summary>
        public StringDataContract OthersCreateAppointmentRxHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateAppointment)); }
        }
        public CompositeCommand OthersCreateAppointmentRxCommand { get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateAppointmentRxUniqueId); } }
        public Guid OthersCreateAppointmentRxUniqueId { get { return ButtonHardCodedCollection.CreateAppointmentRxUniqueId; } }

        public KeyTip OthersCreateAppointmentRxKeyTip
        {
            get
            {
                var keyTip = new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateAppointmentRxUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };

                return keyTip;
            }
        }
        /// <summary>
        /// Visible only on PrescriptionRead. On that view the Rx attach-notes, Rx virtual visit, Rx
        /// incident and Rx task item slots can also appear.
        /// </summary>
        public bool IsOthersCreateAppointmentRxVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateAppointment).IsVisible)
                    return false;

                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString();
            }
        }
        #endregion  Create Appointment Rx

        #region Create Virtual Visit Rx
        /// <summary>
        /// This is the Rx virtual visit slot: its caption comes from CreateVirtualVisit, and its
        /// command and key tip come from CreateVirtualVisitRxUniqueId.
        /// </summary>
        public StringDataContract OthersCreateVirtualVisitRxHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateVirtualVisit)); }
        }
        public CompositeCommand OthersCreateVirtualVisitRxCommand { get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateVirtualVisitRxUniqueId); } }
        public Guid OthersCreateVirtualVisitRxUniqueId { get { return ButtonHardCodedCollection.CreateVirtualVisitRxUniqueId; } }

        public KeyTip OthersCreateVirtualVisitRxKeyTip
        {
            get
            {
                var keyTip = new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateVirtualVisitRxUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };

                return keyTip;
            }
        }
        /// <summary>
        /// Applies the same two-step test as the patient virtual visit slot, but against
        /// PrescriptionRead.
        /// </summary>
        public bool IsOthersCreateVirtualVisitRxVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateVirtualVisit).IsVisible)
                    return false;

                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString();
            }
        }
        #endregion  Create Virtual Visit Rx

        #region Create Appointment Clinical Service
        /// <summary>
        /// The slot is named for a clinical service, but the visibility check below shows it on the
        /// ProfessionalServices view.
        /// </summary>
        public StringDataContract OthersCreateAppointmentClinicalServiceHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateAppointment)); }
        }
        public CompositeCommand OthersCreateAppointmentClinicalServiceCommand { get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateAppointmentClinicalServiceUniqueId); } }
        public Guid OthersCreateAppointmentClinicalServiceUniqueId { get { return ButtonHardCodedCollection.CreateAppointmentClinicalServiceUniqueId; } }

        public KeyTip OthersCreateAppointmentClinicalServiceKeyTip
        {
            get
            {
                var keyTip = new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateAppointmentClinicalServiceUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };

                return keyTip;
            }
        }
        /// <summary>
        /// Limited to ProfessionalServices, so on that view the clinical service appointment slot
        /// and the professional service attach-notes slot can both show while the patient and Rx
        /// slots stay hidden.
        /// </summary>
        public bool IsOthersCreateAppointmentClinicalServiceVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateAppointment).IsVisible)
                    return false;

                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString();
            }
        }
        #endregion  Create Appointment Clinical Service

        #region Create Virtual Visit Clinical Service
        /// <summary>
        /// Reads the CreateVirtualVisit caption; the command and key tip use
        /// CreateVirtualVisitClinicalServiceUniqueId.
        /// </summary>
        public StringDataContract OthersCreateVirtualVisitClinicalServiceHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateVirtualVisit)); }
        }
        public CompositeCommand OthersCreateVirtualVisitClinicalServiceCommand { get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateVirtualVisitClinicalServiceUniqueId); } }
        public Guid OthersCreateVirtualVisitClinicalServiceUniqueId { get { return ButtonHardCodedCollection.CreateVirtualVisitClinicalServiceUniqueId; } }

        public KeyTip OthersCreateVirtualVisitClinicalServiceKeyTip
        {
            get
            {
                var keyTip = new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateVirtualVisitClinicalServiceUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };

                return keyTip;
            }
        }
        /// <summary>
        /// Requires both the CreateVirtualVisit flag and the ProfessionalServices view.
        /// </summary>
        public bool IsOthersCreateVirtualVisitClinicalServiceVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateVirtualVisit).IsVisible)
                    return false;

                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.ProfessionalServices.ToString();
            }
        }
        #endregion  Create Virtual Visit Clinical Service

        #region Create Appointment Care Plan Note
        /// <summary>
        /// This is the care plan note appointment slot; its Guid is
        /// CreateAppointmentCarePlanNoteUniqueId.
        /// </summary>
        public StringDataContract OthersCreateAppointmentCarePlanNoteHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateAppointment)); }
        }
        public CompositeCommand OthersCreateAppointmentCarePlanNoteCommand { get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateAppointmentCarePlanNoteUniqueId); } }
        public Guid OthersCreateAppointmentCarePlanNoteUniqueId { get { return ButtonHardCodedCollection.CreateAppointmentCarePlanNoteUniqueId; } }

        public KeyTip OthersCreateAppointmentCarePlanNoteKeyTip
        {
            get
            {
                var keyTip = new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateAppointmentCarePlanNoteUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };

                return keyTip;
            }
        }
        /// <summary>
        /// Shown only on CarePlanNote, which is also one of the three views where the Task Item
        /// group can appear.
        /// </summary>
        public bool IsOthersCreateAppointmentCarePlanNoteVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateAppointment).IsVisible)
                    return false;

                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.CarePlanNote.ToString();
            }
        }
        #endregion  Create Appointment Care Plan Note

        #region Create Virtual Visit Care Plan Note
        /// <summary>
        /// Care plan note virtual visit slot, with the shared CreateVirtualVisit caption.
        /// </summary>
        public StringDataContract OthersCreateVirtualVisitCarePlanNoteHeader
        {
            get { return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateVirtualVisit)); }
        }
        public CompositeCommand OthersCreateVirtualVisitCarePlanNoteCommand { get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateVirtualVisitCarePlanNoteUniqueId); } }
        public Guid OthersCreateVirtualVisitCarePlanNoteUniqueId { get { return ButtonHardCodedCollection.CreateVirtualVisitCarePlanNoteUniqueId; } }

        public KeyTip OthersCreateVirtualVisitCarePlanNoteKeyTip
        {
            get
            {
                var keyTip = new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateVirtualVisitCarePlanNoteUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };

                return keyTip;
            }
        }
        /// <summary>
        /// Requires the CreateVirtualVisit flag and the CarePlanNote view.
        /// </summary>
        public bool IsOthersCreateVirtualVisitCarePlanNoteVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateVirtualVisit).IsVisible)
                    return false;

                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.CarePlanNote.ToString();
            }
        }
        #endregion  Create Virtual Visit Care Plan Note

        #region CreateNewAppointment
        /// <summary>
        /// Caption for the agenda's own new-appointment button, again read from the
        /// CreateAppointment entry.
        /// </summary>
        public StringDataContract OthersCreateAppointmentHeader
        {
            get
            {
                return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateAppointment));
            }
        }
        /// <summary>
        /// The command property here is named AgendaNewAppointmentCommand, unlike the Others prefix
        /// on the other members of this slot, so bindings must use that exact name.
        /// </summary>
        public CompositeCommand AgendaNewAppointmentCommand { get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateAppointmentUniqueId); } }
        public Guid OthersCreateAppointmentUniqueId { get { return ButtonHardCodedCollection.CreateAppointmentUniqueId; } }

        public KeyTip OthersCreateAppointmentKeyTip
        {
            get
            {
                var keyTip = new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateAppointmentUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };

                return keyTip;
            }
        }

        /// <summary>
        /// Five slots read the CreateAppointment flag, and this is the only one tied to AgendaView.
        /// </summary>
        public bool IsOthersCreateAppointmentVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateAppointment).IsVisible)
                    return false;

                // The new-appointment slot is limited to the AgendaView view, which is also one of the
                // views where the Agenda group is shown.
                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.AgendaView.ToString();
            }
        }
        #endregion CreateNewAppointment

        #region DeleteAppointment
        /// <summary>
        /// Reads the AgendaDeleteAppointment entry, so this caption is separate from the
        /// create-appointment captions.
        /// </summary>
        public StringDataContract OthersDeleteAppointmentHeader
        {
            get
            {
                return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AgendaDeleteAppointment));
            }
        }
        /// <summary>
        /// Named AgendaDeleteAppointmentCommand, like AgendaNewAppointmentCommand, rather than with
        /// the Others prefix.
        /// </summary>
        public CompositeCommand AgendaDeleteAppointmentCommand { get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.DeleteAppointmentUniqueId); } }
        public Guid OthersDeleteAppointmentUniqueId { get { return ButtonHardCodedCollection.DeleteAppointmentUniqueId; } }

        public KeyTip OthersDeleteAppointmentKeyTip
        {
            get
            {
                var keyTip = new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.DeleteAppointmentUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };

                return keyTip;
            }
        }

        public bool IsOthersDeleteAppointmentVisible
        {
            get
            {
                // The delete slot has its own AgendaDeleteAppointment flag, separate from
                // CreateAppointment, so the two can be hidden independently.
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.AgendaDeleteAppointment).IsVisible)
                    return false;

                // Shares AgendaView with the new-appointment slot, so on that view both agenda
                // buttons can show, each under its own flag.
                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.AgendaView.ToString();
            }
        }
        #endregion DeleteAppointment

        #region Incident Advise
        /// <summary>
        /// Incident group caption, taken from ButtonCommandGroup.Incident through EnumHelper.
        /// </summary>
        public StringDataContract OthersIncidentCommandGroupHeader
        {
            get { return EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.Incident); }
        }

        /// <summary>
        /// First requires at least one incident slot to be visible, then requires the view to be
        /// PatientRead or PrescriptionRead. Each incident slot is itself limited to one of those
        /// two views, so the result is true exactly when one of the slots is visible. For example,
        /// with IncidentCreate visible on PatientRead, IsOthersIncidentCreateVisible is true and
        /// the group is shown; on AgendaView both slots are false and the group is hidden.
        /// </summary>
        public bool IsOthersIncidentCommandGroupVisible
        {
            get
            {
                // Reads the slot properties below, so each call runs their flag and view checks
                // again.
                if (!IsOthersIncidentCreateVisible && !IsOthersIncidentRxCreateVisible) return false;

                if (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientRead.ToString() || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString())
                    return true;

                return false;
            }
        }
        #endregion Incident Advise

        #region Incident Advise Create
        public StringDataContract OthersIncidentCreateHeader
        {
            get
            {
                // Both incident slots read the IncidentCreate caption and enabled flag. They differ
                // only in the view where they appear.
                return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.IncidentCreate));
            }
        }
        /// <summary>
        /// Patient-view incident command, keyed by IncidentCreateUniqueId.
        /// </summary>
        public CompositeCommand OthersIncidentCreateCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.IncidentCreateUniqueId); }
        }
        public Guid OthersIncidentCreateUniqueId
        {
            get { return ButtonHardCodedCollection.IncidentCreateUniqueId; }
        }

        /// <summary>
        /// Returns the new KeyTip directly instead of through a local; the settings match the other
        /// key tips in the class.
        /// </summary>
        public KeyTip OthersIncidentCreateKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.IncidentCreateUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }
        public bool IsOthersIncidentCreateVisible
        {
            get
            {
                // Disabling IncidentCreate hides both incident slots, and the group check above then
                // hides the group as well.
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.IncidentCreate).IsVisible)
                    return false;

                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientRead.ToString();
            }
        }
        #endregion Incident Advise Create

        #region Incident Advise Rx Create
        /// <summary>
        /// This is the Rx incident slot: it has the same caption as the patient incident slot but
        /// its own Guid.
        /// </summary>
        public StringDataContract OthersIncidentRxCreateHeader
        {
            get
            {
                return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.IncidentCreate));
            }
        }
        public CompositeCommand OthersIncidentRxCreateCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.IncidentRxCreateUniqueId); }
        }
        public Guid OthersIncidentRxCreateUniqueId
        {
            get { return ButtonHardCodedCollection.IncidentRxCreateUniqueId; }
        }

        public KeyTip OthersIncidentRxCreateKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.IncidentRxCreateUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }
        /// <summary>
        /// Shown only on PrescriptionRead; together with the patient slot it covers both views that
        /// the Incident group accepts.
        /// </summary>
        public bool IsOthersIncidentRxCreateVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.IncidentCreate).IsVisible)
                    return false;

                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString();
            }
        }
        #endregion Incident Advise Rx Create

        #region Task Item
        /// <summary>
        /// Task Item group caption, taken from ButtonCommandGroup.TaskItem through EnumHelper.
        /// </summary>
        public StringDataContract OthersTaskItemCommandGroupHeader
        {
            get { return EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.TaskItem); }
        }

        /// <summary>
        /// Follows the Incident group's pattern with three slots and three views: PatientRead,
        /// PrescriptionRead and CarePlanNote. Each task item slot is tied to one of those views, so
        /// the group shows exactly when one slot does. With the CreateTaskItem flag off, all three
        /// slots and the group are hidden.
        /// </summary>
        public bool IsOthersTaskItemCommandGroupVisible
        {
            get
            {
                // Checks the slots in order: patient, care plan note, then Rx. The && chain stops
                // at the first slot that is visible.
                if (!IsOthersCreateTaskItemVisible && !IsOthersCreateTaskItemCarePlanNoteVisible && !IsOthersCreateTaskItemRxVisible) return false;

                if (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientRead.ToString() || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString()
                    || ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.CarePlanNote.ToString())
                    return true;

                return false;
            }
        }
        #endregion Task Item

        #region Task Item Create
        /// <summary>
        /// All three task item slots take their caption and IsVisible flag from the CreateTaskItem
        /// entry.
        /// </summary>
        public StringDataContract OthersCreateTaskItemHeader
        {
            get
            {
                return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateTaskItem));
            }
        }
        /// <summary>
        /// Keyed by CreateTaskItemUniqueId; the care plan note and Rx task item slots have their
        /// own Guids.
        /// </summary>
        public CompositeCommand OthersCreateTaskItemCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateTaskItemUniqueId); }
        }
        public Guid OthersCreateTaskItemUniqueId
        {
            get { return ButtonHardCodedCollection.CreateTaskItemUniqueId; }
        }

        /// <summary>
        /// A new key tip on each read, keyed by CreateTaskItemUniqueId.
        /// </summary>
        public KeyTip OthersCreateTaskItemKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateTaskItemUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }

        /// <summary>
        /// Patient-view task item slot: it needs the CreateTaskItem flag and the PatientRead view.
        /// </summary>
        public bool IsOthersCreateTaskItemVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateTaskItem).IsVisible)
                    return false;

                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PatientRead.ToString();
            }
        }
        #endregion Task Item Create

        #region Task Item Care Plan Note Create
        /// <summary>
        /// Care plan note task item slot, using the shared CreateTaskItem caption.
        /// </summary>
        public StringDataContract OthersCreateTaskItemCarePlanNoteHeader
        {
            get
            {
                return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateTaskItem));
            }
        }
        public CompositeCommand OthersCreateTaskItemCarePlanNoteCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateTaskItemCarePlanNoteUniqueId); }
        }
        public Guid OthersCreateTaskItemCarePlanNoteUniqueId
        {
            get { return ButtonHardCodedCollection.CreateTaskItemCarePlanNoteUniqueId; }
        }

        public KeyTip OthersCreateTaskItemCarePlanNoteKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateTaskItemCarePlanNoteUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }
        /// <summary>
        /// Shown only on CarePlanNote, provided CreateTaskItem is visible.
        /// </summary>
        public bool IsOthersCreateTaskItemCarePlanNoteVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateTaskItem).IsVisible)
                    return false;

                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.CarePlanNote.ToString();
            }
        }
        #endregion Task Item Care Plan Note Create

        #region Task Item Rx Create
        /// <summary>
        /// Rx task item slot, using the shared CreateTaskItem caption.
        /// </summary>
        public StringDataContract OthersCreateTaskItemRxHeader
        {
            get
            {
                return GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateTaskItem));
            }
        }
        public CompositeCommand OthersCreateTaskItemRxCommand
        {
            get { return ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.CreateTaskItemRxUniqueId); }
        }
        public Guid OthersCreateTaskItemRxUniqueId
        {
            get { return ButtonHardCodedCollection.CreateTaskItemRxUniqueId; }
        }

        public KeyTip OthersCreateTaskItemRxKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.CreateTaskItemRxUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
            }
        }
        /// <summary>
        /// Shown only on PrescriptionRead, provided CreateTaskItem is visible.
        /// </summary>
        public bool IsOthersCreateTaskItemRxVisible
        {
            get
            {
                if (!ButtonHardCodedCollection.GetButton(ButtonCommandEnum.CreateTaskItem).IsVisible)
                    return false;

                return ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.PrescriptionRead.ToString();
            }
        }
        #endregion Task Item Rx Create

        #region Others Lab Test
        /// <summary>
        /// Lab test group caption, taken from ButtonCommandGroup.LabTest through EnumHelper, in the
        /// same way as the other group captions.
        /// </summary>
        public StringDataContract OthersLabTestCommandGroupHeader
        {
            get { return EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.LabTest); }
        }
        #endregion Others Lab Test

    }
}
