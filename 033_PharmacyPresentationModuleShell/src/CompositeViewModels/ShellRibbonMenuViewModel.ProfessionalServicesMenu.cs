/*
 * Supplies the ribbon's professional services menu with bindable values: the menu's own text,
 * image, key tip and visibility, its group headers, and for each item a header, a command, a Guid,
 * a key tip object and, for most items, a visibility flag. Every value is a read-only computed
 * property that looks its data up again on each read, and nothing is cached or stored in this
 * file. Item headers and visibility come from GetButton, keyed by a ButtonCommandEnum value.
 * Commands and key tip sequences come from GetCommand and GetKeyTip, keyed by the item's Guid, so
 * the two keys of one item have to point at the same entry for its text and its action to agree.
 * Nothing here raises change notifications, so bound views see new values only when something else
 * signals a change.
 */
namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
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

    public partial class ShellRibbonMenuViewModel : CompositeViewModel
    {
        #region Properties

        #region Professional Services Menu

        /// <summary>
        /// The menu caption comes from the ButtonCommandType enum through EnumHelper, not from
        /// ButtonHardCodedCollection, so it does not follow the text of any button entry in the
        /// collection.
        /// </summary>
        public StringDataContract ProfessionalServicesMenuText =>
            EnumHelper<ButtonCommandType>.GetStringDataContract(ButtonCommandType.ProfessionalService);

        /// <summary>
        /// The menu's image and its key tip are both looked up with
        /// ProfessionalServicesMenuUniqueId. Unlike the item key tips further down, the menu's key
        /// tip is returned as a plain string and not wrapped in a KeyTip object.
        /// </summary>
        public string ProfessionalServicesMenuImagePath => this.ButtonHardCodedCollection.GetImage(
            this.ButtonHardCodedCollection.ProfessionalServicesMenuUniqueId);

        public string ProfessionalServicesMenuKeyTip => this.ButtonHardCodedCollection.GetKeyTip(
            this.ButtonHardCodedCollection.ProfessionalServicesMenuUniqueId);

        /// <summary>
        /// The menu is shown unless the active view key equals the text of ViewportViews.PatientSearch or
        /// ViewportViews.Dashboard. The comparison is an ordinary case-sensitive string
        /// equality, so the key must be stored exactly as the enum's ToString output. A null or
        /// empty key matches neither value, so the menu stays visible. The value is recomputed on
        /// every read and nothing here raises a change notification, so the view only updates when
        /// something else signals that this property changed.
        /// </summary>
        public bool IsProfessionalServicesMenuVisible =>
            this.ViewModelFactory.ApplicationContext.ActiveViewKey !=
            ViewportViews.PatientSearch.ToString()
            && this.ViewModelFactory.ApplicationContext.ActiveViewKey !=
            (ViewportViews.Dashboard.ToString());
        #endregion

        #region Clinical Services

        /// <summary>
        /// The clinical service group header is also built from an enum, ButtonCommandGroup,
        /// through EnumHelper, and not from a button entry in the collection.
        /// </summary>
        public StringDataContract ClinicalServiceCommandGroupHeader =>
            EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.ClinicalService);

        /// <summary>
        /// GetButton finds the add clinical service entry by its ButtonCommandEnum value, and
        /// GetButtonText turns that entry into the displayed StringDataContract. The same enum
        /// value drives this item's visibility property below, so the header and the visibility
        /// always read the same entry.
        /// </summary>
        public StringDataContract ProfessionalServicesAddClinicalServiceHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesAddClinicalService));

        /// <summary>
        /// The command is fetched by Guid, not by enum value. If this Guid and the item's enum
        /// value were made to name different entries, the button would show one item's text while
        /// running another item's command.
        /// </summary>
        public CompositeCommand ProfessionalServicesAddClinicalServiceCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesAddClinicalServiceUniqueId);

        /// <summary>
        /// Returns the same Guid that is passed to GetCommand and GetKeyTip for this item, so
        /// anything that matches items by this value uses the key the collection itself uses.
        /// </summary>
        public Guid ProfessionalServicesAddClinicalServiceUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesAddClinicalServiceUniqueId;

        public KeyTip ProfessionalServicesAddClinicalServiceKeyTip
        {
            // A new KeyTip is built on every read, so two reads return distinct objects. Changes
            // made to a returned instance are not kept, and comparing key tips by reference never
            // finds two reads equal. KeySequence comes from GetKeyTip by the item's Guid, the
            // tooltip is placed to the left, and the horizontal offset is whatever
            // ToolTipHorizontalOffset holds at the moment of the read.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesAddClinicalServiceUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesAddClinicalServiceVisible
        {
            // Reads IsVisible straight from the entry that GetButton finds by enum value, on every
            // access. Flipping that flag reaches the view only when a change notification for this
            // property is raised somewhere else, because none is raised here.
            get
            {
                return this.ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesAddClinicalService)
                    .IsVisible;
            }
        }

        /// <summary>
        /// The Rx consult action item follows the same scheme as the add clinical service item: its
        /// header and visibility come from its own ButtonCommandEnum entry, and its command and key
        /// tip come from its own Guid.
        /// </summary>
        public StringDataContract ProfessionalServicesAddClinicalServiceRxConsultActionTempHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesAddClinicalServiceRxConsultActionTemp));

        /// <summary>
        /// Returns whatever CompositeCommand the collection holds for this Guid. The property adds
        /// no wrapping or condition of its own, so whether the command can run is decided entirely
        /// by the returned command.
        /// </summary>
        public CompositeCommand ProfessionalServicesAddClinicalServiceRxConsultActionTempCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesAddClinicalServiceRxConsultActionTempUniqueId);

        public Guid ProfessionalServicesAddClinicalServiceRxConsultActionTempUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesAddClinicalServiceRxConsultActionTempUniqueId;

        public KeyTip ProfessionalServicesAddClinicalServiceRxConsultActionTempKeyTip
        {
            // Builds a fresh key tip with the same left placement and the same shared offset as
            // its neighbours. Because every key tip in this menu reads ToolTipHorizontalOffset,
            // changing that value moves all of their tooltips together.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection
                            .ProfessionalServicesAddClinicalServiceRxConsultActionTempUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesAddClinicalServiceRxConsultActionTempVisible
        {
            // This visibility comes from the Rx consult entry alone and is independent of the add
            // clinical service item above. Hiding one entry does not hide the other through this
            // code.
            get
            {
                return this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesAddClinicalServiceRxConsultActionTemp).IsVisible;
            }
        }

        /// <summary>
        /// The claim only item's header is read from the
        /// ProfessionalServicesClinicalServiceClaimOnly entry, found by enum value through
        /// GetButton.
        /// </summary>
        public StringDataContract ProfessionalServicesClinicalServiceClaimOnlyHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesClinicalServiceClaimOnly));

        /// <summary>
        /// The claim only command and its key tip below are both keyed by
        /// ProfessionalServicesClinicalServiceClaimOnlyUniqueId, so changing that Guid in the
        /// collection moves both lookups together.
        /// </summary>
        public CompositeCommand ProfessionalServicesClinicalServiceClaimOnlyCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesClinicalServiceClaimOnlyUniqueId);

        public Guid ProfessionalServicesClinicalServiceClaimOnlyUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesClinicalServiceClaimOnlyUniqueId;

        public KeyTip ProfessionalServicesClinicalServiceClaimOnlyKeyTip
        {
            // The key tip is rebuilt on each read from the claim only Guid, with left placement
            // and the shared horizontal offset.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesClinicalServiceClaimOnlyUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesClinicalServiceClaimOnlyVisible
        {
            // Visibility of the claim only item, read from its enum entry at every access with no
            // caching.
            get
            {
                return this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesClinicalServiceClaimOnly).IsVisible;
            }
        }

        #endregion

        #region Administrative Services

        /// <summary>
        /// Each administrative service item repeats the same set of members: a header and a
        /// visibility keyed by enum value, plus a command, a Guid and a key tip keyed by Guid. This
        /// header reads the create old administrative service entry.
        /// </summary>
        public StringDataContract ProfessionalServicesCreateOldAdministrativeServiceHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesCreateOldAdministrativeService));

        /// <summary>
        /// Fetched by Guid at each read, so if the collection replaces the command stored under
        /// this Guid, the next read returns the new command.
        /// </summary>
        public CompositeCommand ProfessionalServicesCreateOldAdministrativeServiceCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesCreateOldAdministrativeServiceUniqueId);

        public Guid ProfessionalServicesCreateOldAdministrativeServiceUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesCreateOldAdministrativeServiceUniqueId;

        public KeyTip ProfessionalServicesCreateOldAdministrativeServiceKeyTip
        {
            // The key sequence is taken from the create old administrative service Guid. The
            // placement and the offset match every other item's key tip in this menu.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesCreateOldAdministrativeServiceUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesCreateOldAdministrativeServiceVisible
        {
            // Visibility of the create old administrative service entry, looked up by enum value.
            get
            {
                return this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesCreateOldAdministrativeService).IsVisible;
            }
        }

        /// <summary>
        /// The apply price header and visibility use
        /// ButtonCommandEnum.ProfessionalServicesApplyPrice, while the command and key tip use
        /// ProfessionalServicesApplyPriceUniqueId. Both keys must stay aligned on one entry.
        /// </summary>
        public StringDataContract ProfessionalServicesApplyPriceHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesApplyPrice));

        public CompositeCommand ProfessionalServicesApplyPriceCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesApplyPriceUniqueId);

        public Guid ProfessionalServicesApplyPriceUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesApplyPriceUniqueId;

        public KeyTip ProfessionalServicesApplyPriceKeyTip
        {
            // Builds a new KeyTip for the apply price item on each read, so bindings that hold a
            // reference keep the instance they first received until the property is read again.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesApplyPriceUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesApplyPriceVisible
        {
            // Apply price visibility, read on each access from the entry's IsVisible flag.
            get
            {
                return this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesApplyPrice).IsVisible;
            }
        }

        /// <summary>
        /// The modify item's header comes from its enum entry through GetButtonText.
        /// </summary>
        public StringDataContract ProfessionalServicesModifyHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesModify));

        public CompositeCommand ProfessionalServicesModifyCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesModifyUniqueId);

        public Guid ProfessionalServicesModifyUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesModifyUniqueId;

        public KeyTip ProfessionalServicesModifyKeyTip
        {
            // Key tip for the modify item, keyed by ProfessionalServicesModifyUniqueId, placed to
            // the left with the shared offset.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesModifyUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesModifyVisible
        {
            // Modify visibility is read from the same enum entry as the modify header, so the two
            // cannot diverge through this code.
            get
            {
                return this.ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesModify).IsVisible;
            }
        }

        /// <summary>
        /// The intervention authorization code item follows the same enum-for-text and
        /// Guid-for-action split as the other items.
        /// </summary>
        public StringDataContract ProfessionalServicesAddInterventionAuthorizationCodeHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesAddInterventionAuthorizationCode));

        /// <summary>
        /// Command lookup by the intervention authorization code Guid. The result is returned as
        /// the collection holds it.
        /// </summary>
        public CompositeCommand ProfessionalServicesAddInterventionAuthorizationCodeCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesAddInterventionAuthorizationCodeUniqueId);

        public Guid ProfessionalServicesAddInterventionAuthorizationCodeUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesAddInterventionAuthorizationCodeUniqueId;

        public KeyTip ProfessionalServicesAddInterventionAuthorizationCodeKeyTip
        {
            // Key sequence for the intervention authorization code item, rebuilt into a new KeyTip
            // on each read.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection
                            .ProfessionalServicesAddInterventionAuthorizationCodeUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesAddInterventionAuthorizationCodeVisible
        {
            // Visibility of the intervention authorization code entry, looked up by enum value.
            get
            {
                return
                    this.ButtonHardCodedCollection.GetButton(
                        ButtonCommandEnum.ProfessionalServicesAddInterventionAuthorizationCode).IsVisible;
            }
        }

        /// <summary>
        /// Header of the resend claim item. Its two siblings below use separate enum values and
        /// Guids, so each of the three resend items can differ in text, command and visibility.
        /// </summary>
        public StringDataContract ProfessionalServicesResendClaimHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesResendClaim));

        public CompositeCommand ProfessionalServicesResendClaimCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesResendClaimUniqueId);

        public Guid ProfessionalServicesResendClaimUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesResendClaimUniqueId;

        public KeyTip ProfessionalServicesResendClaimKeyTip
        {
            // Resend claim key tip, keyed by ProfessionalServicesResendClaimUniqueId.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesResendClaimUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesResendClaimVisible
        {
            // Resend claim visibility comes only from its own entry, not from the two other resend
            // items.
            get
            {
                return
                    this.ButtonHardCodedCollection.GetButton(
                        ButtonCommandEnum.ProfessionalServicesResendClaim).IsVisible;
            }
        }

        /// <summary>
        /// Header of the resend claim with old RAMQ number item, from its own ButtonCommandEnum
        /// entry.
        /// </summary>
        public StringDataContract ProfessionalServicesResendClaimWithOldRamqNumberHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesResendClaimWithOldRamqNumber));

        /// <summary>
        /// Its command is fetched by its own Guid, which is separate from the plain resend claim
        /// Guid above.
        /// </summary>
        public CompositeCommand ProfessionalServicesResendClaimWithOldRamqNumberCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesResendClaimWithOldRamqNumberUniqueId);

        public Guid ProfessionalServicesResendClaimWithOldRamqNumberUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesResendClaimWithOldRamqNumberUniqueId;

        public KeyTip ProfessionalServicesResendClaimWithOldRamqNumberKeyTip
        {
            // Builds this item's key tip from its Guid, with the same left placement and shared
            // offset as the others.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection
                            .ProfessionalServicesResendClaimWithOldRamqNumberUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        /// <summary>
        /// This visibility property has no Is prefix, unlike most of its neighbours, so a binding
        /// must use this exact name. It still reads IsVisible from the item's enum entry on each
        /// access.
        /// </summary>
        public bool ProfessionalServicesResendClaimWithOldRamqNumberVisible =>
            this.ButtonHardCodedCollection.GetButton(
                ButtonCommandEnum.ProfessionalServicesResendClaimWithOldRamqNumber).IsVisible;

        /// <summary>
        /// Header of the NIHB resend item, looked up by its enum value.
        /// </summary>
        public StringDataContract ProfessionalServicesResendClaimNihbHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesResendClaimNihb));

        /// <summary>
        /// The NIHB resend command is fetched by its own Guid, so it can run a different command
        /// from the other resend items.
        /// </summary>
        public CompositeCommand ProfessionalServicesResendClaimNihbCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesResendClaimNihbUniqueId);

        public Guid ProfessionalServicesResendClaimNihbUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesResendClaimNihbUniqueId;

        public KeyTip ProfessionalServicesResendClaimNihbKeyTip
        {
            // Key tip for the NIHB resend item, built afresh on each read.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesResendClaimNihbUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        /// <summary>
        /// Like the previous resend item, this visibility property is named without the Is prefix,
        /// and bindings must spell it exactly this way.
        /// </summary>
        public bool ProfessionalServicesResendClaimNihbVisible =>
            this.ButtonHardCodedCollection.GetButton(
                ButtonCommandEnum.ProfessionalServicesResendClaimNihb).IsVisible;

        /// <summary>
        /// The delete item's header comes from the ProfessionalServicesDelete enum entry.
        /// </summary>
        public StringDataContract ProfessionalServicesDeleteHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesDelete));

        /// <summary>
        /// Returns the delete command held under ProfessionalServicesDeleteUniqueId, with no extra
        /// condition added here.
        /// </summary>
        public CompositeCommand ProfessionalServicesDeleteCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesDeleteUniqueId);

        public Guid ProfessionalServicesDeleteUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesDeleteUniqueId;

        public KeyTip ProfessionalServicesDeleteKeyTip
        {
            // Delete key tip: left placement, the shared offset and a key sequence taken by Guid.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesDeleteUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        #endregion

        #region PIV

        /// <summary>
        /// This group header is built from ButtonCommandGroup.AdministrativeService through
        /// EnumHelper, even though it sits in this region next to the pharmacological profile
        /// transmission item.
        /// </summary>
        public StringDataContract AdministrativeServiceCommandGroupHeader =>
            EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.AdministrativeService);

        /// <summary>
        /// Header of the pharmacological profile transmission item, read from its enum entry.
        /// </summary>
        public StringDataContract ProfessionalServicesPharmacologicalProfileTransmissionHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesPharmacologicalProfileTransmission));

        /// <summary>
        /// Command for the pharmacological profile transmission item, fetched by its Guid.
        /// </summary>
        public CompositeCommand ProfessionalServicesPharmacologicalProfileTransmissionCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesPharmacologicalProfileTransmissionUniqueId);

        public Guid ProfessionalServicesPharmacologicalProfileTransmissionUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesPharmacologicalProfileTransmissionUniqueId;

        public KeyTip ProfessionalServicesPharmacologicalProfileTransmissionKeyTip
        {
            // Key tip for the pharmacological profile transmission item, keyed by the same Guid as
            // its command.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesPharmacologicalProfileTransmissionUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        #endregion

        #region Vaccines

        /// <summary>
        /// The vaccine administration header comes from the
        /// ProfessionalServicesVaccineAdministration entry found by enum value.
        /// </summary>
        public StringDataContract ProfessionalServicesVaccineAdministrationHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesVaccineAdministration));

        /// <summary>
        /// The vaccine administration command is looked up by the Guid that the next property also
        /// returns.
        /// </summary>
        public CompositeCommand ProfessionalServicesVaccineAdministrationCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesVaccineAdministrationUniqueId);

        public Guid ProfessionalServicesVaccineAdministrationUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesVaccineAdministrationUniqueId;

        public KeyTip ProfessionalServicesVaccineAdministrationKeyTip
        {
            // Key tip for vaccine administration, rebuilt on each read with left placement and the
            // shared offset.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesVaccineAdministrationUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesVaccineAdministrationVisible
        {
            // Vaccine administration visibility, taken from the same enum entry as its header.
            get
            {
                return
                    this.ButtonHardCodedCollection.GetButton(
                        ButtonCommandEnum.ProfessionalServicesVaccineAdministration).IsVisible;
            }
        }

        #endregion

        #region Other services

        /// <summary>
        /// Header of the emergency transportation item, from its enum entry.
        /// </summary>
        public StringDataContract ProfessionalServicesEmergencyTransportationHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesEmergencyTransportation));

        /// <summary>
        /// Emergency transportation command, fetched by Guid on each read.
        /// </summary>
        public CompositeCommand ProfessionalServicesEmergencyTransportationCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesEmergencyTransportationUniqueId);

        public Guid ProfessionalServicesEmergencyTransportationUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesEmergencyTransportationUniqueId;

        public KeyTip ProfessionalServicesEmergencyTransportationKeyTip
        {
            // Key tip for emergency transportation. Like every item key tip here, it is a new
            // object on each read.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesEmergencyTransportationUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        /// <summary>
        /// The packaging fee header comes from the ProfessionalServicesPackagingFee enum entry.
        /// </summary>
        public StringDataContract ProfessionalServicesPackagingFeeHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesPackagingFee));

        /// <summary>
        /// Packaging fee command, fetched by its Guid; the collection's result is passed through
        /// unchanged.
        /// </summary>
        public CompositeCommand ProfessionalServicesPackagingFeeCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesPackagingFeeUniqueId);

        public Guid ProfessionalServicesPackagingFeeUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesPackagingFeeUniqueId;

        public KeyTip ProfessionalServicesPackagingFeeKeyTip
        {
            // Packaging fee key tip, keyed by ProfessionalServicesPackagingFeeUniqueId.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesPackagingFeeUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        /// <summary>
        /// Header of the administration training item, from its own enum entry.
        /// </summary>
        public StringDataContract ProfessionalServicesAdministrationTrainingHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesAdministrationTraining));

        /// <summary>
        /// The administration training command and key tip share
        /// ProfessionalServicesAdministrationTrainingUniqueId as their lookup key.
        /// </summary>
        public CompositeCommand ProfessionalServicesAdministrationTrainingCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesAdministrationTrainingUniqueId);

        public Guid ProfessionalServicesAdministrationTrainingUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesAdministrationTrainingUniqueId;

        public KeyTip ProfessionalServicesAdministrationTrainingKeyTip
        {
            // Builds the administration training key tip from that Guid, placed to the left with
            // the shared offset.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesAdministrationTrainingUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesAdministrationTrainingVisible
        {
            // Administration training visibility, read from the entry's IsVisible flag on each
            // access.
            get
            {
                return
                    this.ButtonHardCodedCollection.GetButton(
                        ButtonCommandEnum.ProfessionalServicesAdministrationTraining).IsVisible;
            }
        }

        /// <summary>
        /// Header of the drug teaching item. Its enum value is separate from the training item
        /// above, so the two can differ in text and visibility.
        /// </summary>
        public StringDataContract ProfessionalServicesAdministrationDrugTeachingHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesAdministrationDrugTeaching));

        /// <summary>
        /// Drug teaching command, fetched by its own Guid.
        /// </summary>
        public CompositeCommand ProfessionalServicesAdministrationDrugTeachingCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesAdministrationDrugTeachingUniqueId);

        public Guid ProfessionalServicesAdministrationDrugTeachingUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesAdministrationDrugTeachingUniqueId;

        public KeyTip ProfessionalServicesAdministrationDrugTeachingKeyTip
        {
            // Key tip for drug teaching, rebuilt from its Guid on each read.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesAdministrationDrugTeachingUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesAdministrationDrugTeachingVisible
        {
            // Drug teaching visibility, read from its enum entry with no caching.
            get
            {
                return
                    this.ButtonHardCodedCollection.GetButton(
                        ButtonCommandEnum.ProfessionalServicesAdministrationDrugTeaching).IsVisible;
            }
        }

        /// <summary>
        /// The deprescribing header comes from the ProfessionalServicesDeprescribing enum entry
        /// through GetButtonText.
        /// </summary>
        public StringDataContract ProfessionalServicesDeprescribingHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(ButtonCommandEnum.ProfessionalServicesDeprescribing));

        /// <summary>
        /// Deprescribing command, looked up by the Guid that the next property returns.
        /// </summary>
        public CompositeCommand ProfessionalServicesDeprescribingCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesDeprescribingUniqueId);

        public Guid ProfessionalServicesDeprescribingUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesDeprescribingUniqueId;

        public KeyTip ProfessionalServicesDeprescribingKeyTip
        {
            // Key tip for deprescribing, with left placement and the shared horizontal offset.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesDeprescribingUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesDeprescribingVisible
        {
            // Deprescribing visibility, taken from the same entry as its header.
            get
            {
                return
                    this.ButtonHardCodedCollection.GetButton(
                        ButtonCommandEnum.ProfessionalServicesDeprescribing).IsVisible;
            }
        }

        /// <summary>
        /// Header of the palliative care client support item, from its enum entry.
        /// </summary>
        public StringDataContract ProfessionalServicesPalliativeCareClientSupportHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesPalliativeCareClientSupport));

        /// <summary>
        /// Command for palliative care client support, fetched by its Guid.
        /// </summary>
        public CompositeCommand ProfessionalServicesPalliativeCareClientSupportCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesPalliativeCareClientSupportUniqueId);

        public Guid ProfessionalServicesPalliativeCareClientSupportUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesPalliativeCareClientSupportUniqueId;

        public KeyTip ProfessionalServicesPalliativeCareClientSupportKeyTip
        {
            // Palliative care client support key tip, a new instance on each read.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection.ProfessionalServicesPalliativeCareClientSupportUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        public bool IsProfessionalServicesPalliativeCareClientSupportVisible
        {
            // Visibility of palliative care client support, read from its enum entry at each
            // access.
            get
            {
                return
                    this.ButtonHardCodedCollection.GetButton(
                        ButtonCommandEnum.ProfessionalServicesPalliativeCareClientSupport).IsVisible;
            }
        }

        /// <summary>
        /// Header of the client support after hospitalization item, looked up by its enum value.
        /// </summary>
        public StringDataContract ProfessionalServicesClientSupportAfterHospitalizationHeader =>
            GetButtonText(
                this.ButtonHardCodedCollection.GetButton(
                    ButtonCommandEnum.ProfessionalServicesClientSupportAfterHospitalization));

        /// <summary>
        /// Command for client support after hospitalization, fetched by its own Guid.
        /// </summary>
        public CompositeCommand ProfessionalServicesClientSupportAfterHospitalizationCommand =>
            this.ButtonHardCodedCollection.GetCommand(
                this.ButtonHardCodedCollection.ProfessionalServicesClientSupportAfterHospitalizationUniqueId);

        public Guid ProfessionalServicesClientSupportAfterHospitalizationUniqueId =>
            this.ButtonHardCodedCollection.ProfessionalServicesClientSupportAfterHospitalizationUniqueId;

        public KeyTip ProfessionalServicesClientSupportAfterHospitalizationKeyTip
        {
            // Key tip for client support after hospitalization, keyed by the same Guid as its
            // command, with left placement and the shared offset.
            get
            {
                KeyTip keyTip = new KeyTip
                {
                    KeySequence = this.ButtonHardCodedCollection.GetKeyTip(
                        this.ButtonHardCodedCollection
                            .ProfessionalServicesClientSupportAfterHospitalizationUniqueId),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = ToolTipHorizontalOffset
                };
                return keyTip;
            }
        }

        #endregion

        #endregion
    }
}
