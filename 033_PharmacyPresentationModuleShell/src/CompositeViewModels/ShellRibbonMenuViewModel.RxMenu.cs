/*
 * Exposes the Rx ribbon menu and two patient pre-authorized refill entries as read-only properties
 * for binding: each entry's caption, command, Guid, key tip and, for some, a command parameter or
 * visibility flag. Every property is expression-bodied, so each read looks the value up again in
 * ButtonHardCodedCollection, or in EnumHelper for menu and group captions. Nothing is cached or
 * stored in this part of the class. Button captions are found by ButtonCommandEnum value and
 * passed through GetButtonText, while commands, parameters, images and key sequences are found by
 * Guid. Key tips are rebuilt on each read with left placement and the shared
 * ToolTipHorizontalOffset.
 */
using System;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;
using Microsoft.Practices.Prism.Commands;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.WPF.KeyTips;
using System.Windows.Controls.Primitives;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    public partial class ShellRibbonMenuViewModel : CompositeViewModel
    {
        #region Properties

        #region Hard Coded Properties

        /// <summary>
        /// Builds a new KeyTip on every read. The key sequence is looked up by the entry's Guid,
        /// and the tooltip is placed to the left and shifted by ToolTipHorizontalOffset. Because
        /// object initializer syntax creates a fresh instance each time, two reads never return the
        /// same object. A holder of an earlier instance keeps that key sequence until it reads the
        /// property again.
        /// </summary>
        public KeyTip PatientAddPreAuthorizedRefillsKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientAddPreAuthorizedRefillsUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };        
        /// <summary>
        /// Visibility is taken from the button found by its ButtonCommandEnum value rather than by
        /// Guid. This entry and the PS entry use different enum values, so each carries its own
        /// IsVisible.
        /// </summary>
        public Boolean IsPatientAddPreAuthorizedRefillsVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddPreAuthorizedRefills).IsVisible;      
        /// <summary>
        /// The caption is found by enum value, but the command, id and key tip are found by
        /// PatientAddPreAuthorizedRefillsPSUniqueId. The enum entry and the Guid must therefore
        /// name the same button, or the caption and the action will not match.
        /// </summary>
        public StringDataContract PatientAddPreAuthorizedRefillsPSHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddPreAuthorizedRefillsPS));        
        /// <summary>
        /// Prism CompositeCommand: executing it runs the child commands registered with it, and
        /// whether it can execute depends on those children rather than on this view model.
        /// </summary>
        public CompositeCommand PatientAddPreAuthorizedRefillsPSCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.PatientAddPreAuthorizedRefillsPSUniqueId);
        /// <summary>
        /// Returns the same Guid that keys the command and key tip lookups beside it, so a binding
        /// on the id and the lookups agree.
        /// </summary>
        public Guid PatientAddPreAuthorizedRefillsPSUniqueId => ButtonHardCodedCollection.PatientAddPreAuthorizedRefillsPSUniqueId;
        public KeyTip PatientAddPreAuthorizedRefillsPSKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.PatientAddPreAuthorizedRefillsPSUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// One of four IsVisible properties in this group of declarations (with the entry above,
        /// RamqNumber and Nihb). Each re-reads the button's flag on every evaluation.
        /// </summary>
        public Boolean IsPatientAddPreAuthorizedRefillsPSVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.PatientAddPreAuthorizedRefillsPS).IsVisible;
        /// <summary>
        /// The menu's own Guid; it also keys the menu image and key tip on the next lines.
        /// </summary>
        public Guid RxMenuUniqueId => ButtonHardCodedCollection.RxMenuUniqueId; 
        /// <summary>
        /// The menu caption comes from ButtonCommandType.Rx through EnumHelper, not from
        /// GetButtonText on a button entry, so it follows that enum value's text.
        /// </summary>
        public StringDataContract RxMenuText => EnumHelper<ButtonCommandType>.GetStringDataContract(ButtonCommandType.Rx);        
        /// <summary>
        /// The image path is looked up by the menu Guid and returned as a string for the view to
        /// use.
        /// </summary>
        public String RxMenuImagePath => ButtonHardCodedCollection.GetImage(ButtonHardCodedCollection.RxMenuUniqueId);
        /// <summary>
        /// Unlike the button key tips, the menu key tip is the plain string from GetKeyTip, with no
        /// placement or offset attached.
        /// </summary>
        public String RxMenuKeyTip => ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxMenuUniqueId);
        /// <summary>
        /// Hides the menu only while the active view key equals the string form of
        /// ViewportViews.TorsaTroRequests; any other key keeps it visible. String != compares
        /// ordinally and case-sensitively. For example, a key that differs only in letter case, or
        /// a null ActiveViewKey, leaves the result true.
        /// </summary>
        public Boolean IsRxMenuVisible => ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.TorsaTroRequests.ToString() && ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.TorsaTroRequests.ToString();                
        /// <summary>
        /// Group captions such as CreateRx, Refill and RxManagement come from ButtonCommandGroup
        /// through EnumHelper, not from a button entry.
        /// </summary>
        public StringDataContract RxCreateCommandGroupHeader => EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.CreateRx);
        /// <summary>
        /// Each button below follows one pattern: the header comes from the button found by enum
        /// value, and the command, id and key tip come from its Guid. Both keys must point at the
        /// same entry.
        /// </summary>
        public StringDataContract RxCreateWrittenHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxCreateWritten));        
        /// <summary>
        /// Written and DeferredWritten expose no command parameter here, unlike the verbal, OTC,
        /// reference and copy entries further down.
        /// </summary>
        public CompositeCommand RxCreateWrittenCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxCreateWrittenUniqueId);      
        public Guid RxCreateWrittenUniqueId => ButtonHardCodedCollection.RxCreateWrittenUniqueId;
        public KeyTip RxCreateWrittenKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxCreateWrittenUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// The deferred variant has its own enum value and Guid, so its caption and command are
        /// looked up separately from the plain written entry.
        /// </summary>
        public StringDataContract RxCreateDeferredWrittenHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxCreateDeferredWritten));        
        public CompositeCommand RxCreateDeferredWrittenCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxCreateDeferredWrittenUniqueId);    
        public Guid RxCreateDeferredWrittenUniqueId => ButtonHardCodedCollection.RxCreateDeferredWrittenUniqueId;    
        /// <summary>
        /// For example, reading RxCreateDeferredWrittenKeyTip twice gives two KeyTip objects with
        /// equal KeySequence and placement but different references.
        /// </summary>
        public KeyTip RxCreateDeferredWrittenKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxCreateDeferredWrittenUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        public StringDataContract RxCreateVerbalHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxCreateVerbal));        
        public CompositeCommand RxCreateVerbalCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxCreateVerbalUniqueId);       
        /// <summary>
        /// The parameter is looked up by the same Guid as the command and typed as Object, so its
        /// actual type is whatever the collection holds for that Guid. A consumer must cast it
        /// accordingly.
        /// </summary>
        public Object RxCreateVerbalCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.RxCreateVerbalUniqueId);         
        public Guid RxCreateVerbalUniqueId => ButtonHardCodedCollection.RxCreateVerbalUniqueId;      
        public KeyTip RxCreateVerbalKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxCreateVerbalUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// The deferred verbal entry mirrors the verbal one, including a command parameter, but
        /// every lookup uses its own enum value and Guid.
        /// </summary>
        public StringDataContract RxCreateDeferredVerbalHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxCreateDeferredVerbal));        
        public CompositeCommand RxCreateDeferredVerbalCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxCreateDeferredVerbalUniqueId);      
        /// <summary>
        /// Looked up by RxCreateDeferredVerbalUniqueId, so it can differ from the verbal parameter
        /// above even if both commands share a handler.
        /// </summary>
        public Object RxCreateDeferredVerbalCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.RxCreateDeferredVerbalUniqueId);        
        public Guid RxCreateDeferredVerbalUniqueId => ButtonHardCodedCollection.RxCreateDeferredVerbalUniqueId;       
        public KeyTip RxCreateDeferredVerbalKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxCreateDeferredVerbalUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// Creating with OTC is exposed as header, command, parameter, Guid and key tip, with the
        /// same lookup keys as the other create entries.
        /// </summary>
        public StringDataContract RxCreateOtcHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxCreateOtc));       
        public CompositeCommand RxCreateOtcCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxCreateOtcUniqueId);    
        /// <summary>
        /// Returned as Object; its value is whatever GetCommandParameter holds for
        /// RxCreateOtcUniqueId.
        /// </summary>
        public Object RxCreateOtcCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.RxCreateOtcUniqueId);      
        public Guid RxCreateOtcUniqueId => ButtonHardCodedCollection.RxCreateOtcUniqueId;        
        public KeyTip RxCreateOtcKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxCreateOtcUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };  
        /// <summary>
        /// The reference entry has its own enum value and Guid; its parameter on the next lines is
        /// looked up by that Guid only.
        /// </summary>
        public StringDataContract RxCreateReferenceHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxCreateReference));        
        public CompositeCommand RxCreateReferenceCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxCreateReferenceUniqueId);        
        public Object RxCreateReferenceCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.RxCreateReferenceUniqueId);        
        public Guid RxCreateReferenceUniqueId => ButtonHardCodedCollection.RxCreateReferenceUniqueId;       
        public KeyTip RxCreateReferenceKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxCreateReferenceUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// Copy and CopyAsDeferred use separate Guids, so each has its own command, parameter and
        /// key tip.
        /// </summary>
        public StringDataContract RxCopyHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxCopy));        
        public CompositeCommand RxCopyCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxCopyUniqueId);      
        /// <summary>
        /// The parameter is re-read from the collection on each evaluation, like every other
        /// property here.
        /// </summary>
        public Object RxCopyCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.RxCopyUniqueId);   
        public Guid RxCopyUniqueId => ButtonHardCodedCollection.RxCopyUniqueId;        
        public KeyTip RxCopyKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxCopyUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };        
        /// <summary>
        /// The deferred copy caption comes from ButtonCommandEnum.RxCopyAsDeferred, independent of
        /// the plain copy caption.
        /// </summary>
        public StringDataContract RxCopyAsDeferredHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxCopyAsDeferred));        
        public CompositeCommand RxCopyAsDeferredCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxCopyAsDeferredUniqueId);      
        public Object RxCopyAsDeferredCommandParameter => ButtonHardCodedCollection.GetCommandParameter(ButtonHardCodedCollection.RxCopyAsDeferredUniqueId);      
        public Guid RxCopyAsDeferredUniqueId => ButtonHardCodedCollection.RxCopyAsDeferredUniqueId;     
        public KeyTip RxCopyAsDeferredKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxCopyAsDeferredUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };        
        /// <summary>
        /// Importing from linked pharmacies is exposed without a command parameter, like the
        /// written entries.
        /// </summary>
        public StringDataContract RxImportFromLinkedPharmaciesHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxImportFromLinkedPharmacies));        
        public CompositeCommand RxImportFromLinkedPharmaciesCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxImportFromLinkedPharmaciesUniqueId);        
        public Guid RxImportFromLinkedPharmaciesUniqueId => ButtonHardCodedCollection.RxImportFromLinkedPharmaciesUniqueId;      
        public KeyTip RxImportFromLinkedPharmaciesKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxImportFromLinkedPharmaciesUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };        
        /// <summary>
        /// Caption of the Refill group, read from ButtonCommandGroup.Refill through EnumHelper.
        /// </summary>
        public StringDataContract RxRefillCommandGroupHeader => EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.Refill);       
        /// <summary>
        /// Refill and RefillWithChanges have distinct enum values and Guids, so they can carry
        /// different captions and commands.
        /// </summary>
        public StringDataContract RxRefillHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxRefill));       
        public CompositeCommand RxRefillCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxRefillUniqueId);       
        public Guid RxRefillUniqueId => ButtonHardCodedCollection.RxRefillUniqueId;        
        public KeyTip RxRefillKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxRefillUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// Same pattern as RxRefill: the caption is found by enum value, and the command and key
        /// tip by RxRefillWithChangesUniqueId.
        /// </summary>
        public StringDataContract RxRefillWithChangesHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxRefillWithChanges));        
        public CompositeCommand RxRefillWithChangesCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxRefillWithChangesUniqueId);        
        public Guid RxRefillWithChangesUniqueId => ButtonHardCodedCollection.RxRefillWithChangesUniqueId;        
        public KeyTip RxRefillWithChangesKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxRefillWithChangesUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// Caption of the RxManagement group, read from ButtonCommandGroup.RxManagement.
        /// </summary>
        public StringDataContract RxManagementCommandGroupHeader => EnumHelper<ButtonCommandGroup>.GetStringDataContract(ButtonCommandGroup.RxManagement);       
        /// <summary>
        /// Intervention authorization code and plain authorization code are two entries with
        /// separate enum values and Guids, not one command with a parameter.
        /// </summary>
        public StringDataContract RxAddInterventionAuthorizationCodeHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxAddInterventionAuthorizationCode));        
        public CompositeCommand RxAddInterventionAuthorizationCodeCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxAddInterventionAuthorizationCodeUniqueId);       
        public Guid RxAddInterventionAuthorizationCodeUniqueId => ButtonHardCodedCollection.RxAddInterventionAuthorizationCodeUniqueId;       
        public KeyTip RxAddInterventionAuthorizationCodeKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxAddInterventionAuthorizationCodeUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// The header, command, id and key tip of this entry follow the shared pattern with its own
        /// keys.
        /// </summary>
        public StringDataContract RxAddAuthorizationCodeHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxAddAuthorizationCode));        
        public CompositeCommand RxAddAuthorizationCodeCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxAddAuthorizationCodeUniqueId);      
        public Guid RxAddAuthorizationCodeUniqueId => ButtonHardCodedCollection.RxAddAuthorizationCodeUniqueId;     
        public KeyTip RxAddAuthorizationCodeKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxAddAuthorizationCodeUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// Resending a claim comes in three entries: this one, one with the old Ramq number and one
        /// for Nihb. Only the last two expose a visibility flag.
        /// </summary>
        public StringDataContract RxResendClaimHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxResendClaim));        
        public CompositeCommand RxResendClaimCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxResendClaimUniqueId);       
        public Guid RxResendClaimUniqueId => ButtonHardCodedCollection.RxResendClaimUniqueId;        
        public KeyTip RxResendClaimKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxResendClaimUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// The caption is found by ButtonCommandEnum.RxResendClaimWithOldRamqNumber, and the
        /// command by its own Guid.
        /// </summary>
        public StringDataContract RxResendClaimWithOldRamqNumberHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxResendClaimWithOldRamqNumber));       
        public CompositeCommand RxResendClaimWithOldRamqNumberCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxResendClaimWithOldRamqNumberUniqueId);        
        public Guid RxResendClaimWithOldRamqNumberUniqueId => ButtonHardCodedCollection.RxResendClaimWithOldRamqNumberUniqueId;      
        public KeyTip RxResendClaimWithOldRamqNumberKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxResendClaimWithOldRamqNumberUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };       
        /// <summary>
        /// Reads IsVisible from the button found by enum value on every evaluation, so a binding
        /// shows a change only when it re-reads the property.
        /// </summary>
        public Boolean IsRxResendClaimWithOldRamqNumberVisible  => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxResendClaimWithOldRamqNumber).IsVisible;       
        /// <summary>
        /// The Nihb resend entry has its own command and Guid, separate from the plain resend
        /// claim.
        /// </summary>
        public StringDataContract RxResendClaimNihbHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxResendClaimNihb));      
        public CompositeCommand RxResendClaimNihbCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxResendClaimNihbUniqueId);      
        public Guid RxResendClaimNihbUniqueId => ButtonHardCodedCollection.RxResendClaimNihbUniqueId;      
        public KeyTip RxResendClaimNihbKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxResendClaimNihbUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// Like the Ramq flag above, this is read from the button object each time the property is
        /// evaluated.
        /// </summary>
        public Boolean IsRxResendClaimNihbVisible => ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxResendClaimNihb).IsVisible;      
        /// <summary>
        /// Caption for dispensing in specialized packaging, found by enum value and passed through
        /// GetButtonText.
        /// </summary>
        public StringDataContract RxDispenseInSpecializedPackagingHeader =>GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxDispenseInSpecializedPackaging));      
        public CompositeCommand RxDispenseInSpecializedPackagingCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxDispenseInSpecializedPackagingUniqueId);        
        public Guid RxDispenseInSpecializedPackagingUniqueId => ButtonHardCodedCollection.RxDispenseInSpecializedPackagingUniqueId;       
        public KeyTip RxDispenseInSpecializedPackagingKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxDispenseInSpecializedPackagingUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// Resending to the pill counter is a separate entry with its own command and key tip.
        /// </summary>
        public StringDataContract RxResendToPillCounterHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxResendToPillCounter));      
        public CompositeCommand RxResendToPillCounterCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxResendToPillCounterUniqueId);       
        public Guid RxResendToPillCounterUniqueId => ButtonHardCodedCollection.RxResendToPillCounterUniqueId;       
        public KeyTip RxResendToPillCounterKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxResendToPillCounterUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// Stop and ReactivateStopped are two entries with distinct Guids, so their commands are
        /// looked up independently.
        /// </summary>
        public StringDataContract RxStopHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxStop));       
        public CompositeCommand RxStopCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxStopUniqueId);      
        public Guid RxStopUniqueId  => ButtonHardCodedCollection.RxStopUniqueId;       
        public KeyTip RxStopKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxStopUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// Same lookup pattern as RxStop, keyed by RxReactivateStoppedUniqueId.
        /// </summary>
        public StringDataContract RxReactivateStoppedHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxReactivateStopped));        
        public CompositeCommand RxReactivateStoppedCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxReactivateStoppedUniqueId);     
        public Guid RxReactivateStoppedUniqueId => ButtonHardCodedCollection.RxReactivateStoppedUniqueId;
        public KeyTip RxReactivateStoppedKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxReactivateStoppedUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// Batch management is exposed as header, command, Guid and key tip.
        /// </summary>
        public StringDataContract RxManageInBatchHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxManageInBatch));        
        public CompositeCommand RxManageInBatchCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxManageInBatchUniqueId);        
        public Guid RxManageInBatchUniqueId => ButtonHardCodedCollection.RxManageInBatchUniqueId;       
        public KeyTip RxManageInBatchKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxManageInBatchUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// The delete command is looked up by RxDeleteUniqueId like the others.
        /// </summary>
        public StringDataContract RxDeleteHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxDelete));        
        public CompositeCommand RxDeleteCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxDeleteUniqueId);      
        public Guid RxDeleteUniqueId => ButtonHardCodedCollection.RxDeleteUniqueId;      
        public KeyTip RxDeleteKeyTip => new KeyTip { KeySequence = ButtonHardCodedCollection.GetKeyTip(ButtonHardCodedCollection.RxDeleteUniqueId), ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = ToolTipHorizontalOffset };
        /// <summary>
        /// Move is offered here as header, command and Guid only, with no key tip or visibility
        /// property.
        /// </summary>
        public StringDataContract RxMoveHeader => GetButtonText(ButtonHardCodedCollection.GetButton(ButtonCommandEnum.RxMove));        
        public CompositeCommand RxMoveCommand => ButtonHardCodedCollection.GetCommand(ButtonHardCodedCollection.RxMoveUniqueId);       
        /// <summary>
        /// Passes through the Guid that keys RxMoveCommand, so a binding on the id and the command
        /// lookup use the same key.
        /// </summary>
        public Guid RxMoveUniqueId => ButtonHardCodedCollection.RxMoveUniqueId;        
        #endregion 
        #endregion
    }
}
