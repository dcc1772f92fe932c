/*
 * Holds the fixed table of button definitions and answers lookups against it. Callers find an
 * entry by its UniqueId, by its ButtonCommand value, or by Type, Group and context flags. The
 * entries are mutable objects, so GetCommand and RegisterCommand write a Prism CompositeCommand
 * into the Command property of the matching entry, and later calls return that stored instance.
 * Visibility and enablement combine an entry's IsVisible flag with its DefaultContext or Context
 * flags, tested against the caller's current context.
 */
using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Context;
using System.Linq;
using System.Windows;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Common
{
    public partial class ButtonHardCodedCollection
    {
        /// <summary>
        /// Built once per instance of the class. The field is readonly, but each element stays
        /// mutable, which is how Command gets filled in later. Five entries start hidden: event for
        /// form, the two extra traditional-form lists, messaging and medication plan. Among these
        /// initializers, only the generic-visit entry sets Icon, and only the unknown-patient and
        /// generic-visit entries set IsAllowed. No entry here assigns Context or DefaultContext, so
        /// those keep the value the base class starts them with.
        /// </summary>
        public readonly ButtonCommandDataContract[] ButtonArray = new[]
        {
            //New group button and their child buttons
           new ButtonCommandDataContract
           {
               // UniqueId is the key for GetCommand, GetCommandParameter, GetImage, GetKeyTip and
               // the two per-button context checks. Those use Single, so adding a second entry
               // with an existing Guid makes every lookup for that Guid throw
               // InvalidOperationException. Several entries reuse the same Name and ToolTipMessage
               // resources, for example new patient, messaging and multi-prescription, while
               // differing in ButtonCommand and Type.
               UniqueId = new Guid("5ED1D319-DB07-4A33-80FC-3754A7F36771"),
               Name = Resources.ButtonName_Patient,
               KeyTip = "P",
               ButtonCommand = ButtonCommandEnum.GROUP_PATIENT, 
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.PatientFile,
               ToolTipMessage = Resources.ButtonDesc_PatientGroup,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("59A4ABD2-06BB-4794-AED3-98B173D6778F"),
               Name = Resources.ButtonName_NewPatient,
               KeyTip = "P",
               ButtonCommand = ButtonCommandEnum.GROUP_NEW_PATIENT_CREATION,
               Type = ButtonCommandType.BtnDropDown,
               Group = ButtonCommandGroup.PatientFile,
               ToolTipMessage = Resources.ButtonDesc_NewPatient,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("5876164D-E4BD-41CC-9453-652BAFE9C9CF"),
               Name = Resources.ButtonName_SearchPatient,
               KeyTip = "P",
               ButtonCommand = ButtonCommandEnum.SEARCH_PATIENT,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.PatientFile,
               ToolTipMessage = Resources.ButtonDesc_SearchPatient,
               IsVisible = true,
           },     
           
           new ButtonCommandDataContract
           {
               UniqueId = new Guid("679346F5-735B-46E0-BCE4-1E091AD62969"),
               Name = Resources.ButtonName_NewPatient,
               KeyTip = "P",
               ButtonCommand = ButtonCommandEnum.NEW_INSURED_PHARMACY_VISIT,
               Type = ButtonCommandType.BtnNew,
               Group = ButtonCommandGroup.PatientFile,
               ToolTipMessage = Resources.ButtonDesc_NewPatient,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("9B60F10F-A590-447F-AA24-963FE02F6EAE"),
               Name = Resources.ButtonName_DeclaredPatient,
               KeyTip = "P",
               ButtonCommand = ButtonCommandEnum.NEW_DECLARED_PATIENT,
               Type = ButtonCommandType.BtnNew,
               Group = ButtonCommandGroup.PatientFile,
               ToolTipMessage = Resources.ButtonDesc_NewDeclaredPatient,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("9A76A95C-08EF-40AA-88B8-99A7A72C9D84"),
               Name = Resources.ButtonName_UnknownPatient,
               KeyTip = "",
               ButtonCommand = ButtonCommandEnum.UNKNOWN_PATIENT,
               Type = ButtonCommandType.BtnNew,
               Group = ButtonCommandGroup.PatientFile,
               ToolTipMessage = Resources.ButtonDesc_UnknownPatient,
               IsVisible = true,
               IsAllowed = true
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("549B29A8-49FE-487E-90C7-53D01540CF0E"),
               Name = Resources.ButtonName_GenericVisit,
               KeyTip = "",
               ButtonCommand = ButtonCommandEnum.GENERIC_VISIT,
               Type = ButtonCommandType.BtnNew,
               Group = ButtonCommandGroup.PatientFile,
               ToolTipMessage = Resources.ButtonDesc_GenericVisit,
               IsVisible = true,
               Icon = new IconDataContract { ImagePath = "/Pharmacy.Presentation.Module.Shell;component/Views/Resources/Images/Ribbon_GenericVisit_Lg.png" },
               IsAllowed = true
           },
           
           new ButtonCommandDataContract
           {
               UniqueId = new Guid("23638AE5-40D0-40AF-A1A9-38CF7E7818A0"),
               Name = Resources.ButtonName_EventForForm,
               KeyTip = "P",
               ButtonCommand = ButtonCommandEnum.EVENT_FOR_FORM,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.PatientFile,
               ToolTipMessage = Resources.ButtonDesc_EventForForm, 
               IsVisible = false,
            },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("5310808B-6762-4A1A-8CA0-1B7234E5481D"),
               Name = Resources.ButtonName_ClinicalForm,
               KeyTip = "P",
               ButtonCommand = ButtonCommandEnum.GROUP_CLINICAL_FORM,
               Type = ButtonCommandType.BtnDropDown,
               Group = ButtonCommandGroup.ClinicalForm,
               ToolTipMessage = Resources.ButtonDesc_ClinicalForm,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("3C542387-298C-4C3D-A7BD-18B815EA6D37"),
               Name = Resources.ButtonName_ClinicalForms,
               KeyTip = "P",
               ButtonCommand = ButtonCommandEnum.CLINICALFORM_ALL,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.ClinicalForm,
               ToolTipMessage = Resources.ButtonDesc_AllClinicalForms,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("622B2325-3EDF-4686-801A-C1EE65C79B4C"),
               Name = Resources.ButtonName_RefillForms,
               KeyTip = "R",
               ButtonCommand = ButtonCommandEnum.CLINICALFORM_RENEW,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.ClinicalForm,
               ToolTipMessage = Resources.ButtonDesc_RefillForms,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("9A15C9FF-D28C-4805-8220-E99096E45C87"),
               Name = Resources.ButtonName_StatForms,
               KeyTip = "P",
               ButtonCommand = ButtonCommandEnum.CLINICALFORM_STAT,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.ClinicalForm,
               ToolTipMessage = Resources.ButtonDesc_StatForms,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("ACDEFCCB-D2B2-43A3-BF03-3B6D44238341"),
               Name = Resources.ButtonName_TraditionalForm,
               KeyTip = "P",
               ButtonCommand = ButtonCommandEnum.GROUP_TRADITIONAL_FORM,
               Type = ButtonCommandType.BtnDropDown,
               Group = ButtonCommandGroup.TraditionalForm,
               ToolTipMessage = Resources.ButtonDesc_TraditionalForm,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("C39C542A-B6B5-48A6-9F79-21D5BCD7D883"),
               Name = Resources.ButtonName_ShowTraditionalForms,
               KeyTip = "P",
               ButtonCommand = ButtonCommandEnum.TRADITIONALFORM_ALL,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.TraditionalForm,
               ToolTipMessage = Resources.ButtonDesc_ShowFavoriteForms,
               IsVisible = true,
           },
           new ButtonCommandDataContract
           {
               UniqueId = new Guid("CD077BC1-D749-483A-A80C-C52B907AEBCD"),
               Name = Resources.ButtonName_EmpForms,
               KeyTip = "E",
               ButtonCommand = ButtonCommandEnum.TRADITIONALFORM_EMP,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.TraditionalForm,
               ToolTipMessage = Resources.ButtonDesc_ShowEmpForms,
               IsVisible = false,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("28AE8CEA-159F-40CD-A1E0-C6ED586AC246"),
               Name = Resources.ButtonName_RorForms,
               KeyTip = "R",
               ButtonCommand = ButtonCommandEnum.TRADITIONALFORM_ROR,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.TraditionalForm,
               ToolTipMessage = Resources.ButtonDesc_ShowRorForms,
               IsVisible = false,
           },
           new ButtonCommandDataContract
           {
               UniqueId = new Guid("245C887C-D002-41EC-80A9-484B900FC650"),
               Name = Resources.ButtonName_NewForm,
               KeyTip = "F",
               ButtonCommand = ButtonCommandEnum.NEW_FORM,
               Type = ButtonCommandType.BtnNew,
               Group = ButtonCommandGroup.TraditionalForm,
               ToolTipMessage = Resources.ButtonDesc_NewForm,
               IsVisible = true,
           },
                      
           new ButtonCommandDataContract
           {
               UniqueId = new Guid("92D8AB57-7FB9-4D20-9485-990E196F5F80"),
               Name = Resources.ButtonName_PlanifyForm,
               KeyTip = "PF",
               ButtonCommand = ButtonCommandEnum.NEW_TASK,
               Type = ButtonCommandType.BtnNew,
               Group = ButtonCommandGroup.TraditionalForm,
               IsVisible = true,
               ToolTipMessage = Resources.ButtonDesc_PlanifyForm,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("E933EE73-607C-4A97-B75C-B7082AC96531"),
               Name = Resources.ButtonName_Messaging,
               KeyTip = "M",
               ButtonCommand = ButtonCommandEnum.MESSAGING,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.Messages,
               ToolTipMessage = Resources.ButtonDesc_Messaging,
               IsVisible = false,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("0AD160DA-C2A1-46FA-B2BB-CB8ABDFC7F93"),
               Name = Resources.ButtonName_Messaging,
               KeyTip = "",
               ButtonCommand = ButtonCommandEnum.MessagesNew,
               Type = ButtonCommandType.BtnNew,
               Group = ButtonCommandGroup.Messages,
               ToolTipMessage = Resources.ButtonDesc_NewMessage,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("3EFB034D-7EA6-48F7-9A6E-CF21F32EBE0C"),
               Name = Resources.ButtonName_Reports,
               KeyTip = "R",
               ButtonCommand = ButtonCommandEnum.REPORT,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.Report,
               ToolTipMessage = Resources.ButtonDesc_Report,
               IsVisible = true,
           },
		   
		     new ButtonCommandDataContract
           {
               UniqueId = new Guid("2690BDFA-0D84-4012-A894-58806973BE58"),
               Name = Resources.ButtonName_OpenReports,
               KeyTip = "O",
               ButtonCommand = ButtonCommandEnum.OPEN_REPORT,
               Type = ButtonCommandType.BtnNew,
               Group = ButtonCommandGroup.Report,
               ToolTipMessage = Resources.ButtonDesc_OpenReport,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("DA4675F0-6C5D-4D5C-B088-6C3638B4CD44"),
               Name = Resources.ButtonName_Medication,
               KeyTip = "M",
               ButtonCommand = ButtonCommandEnum.GROUP_DRUG,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.Medication,
               ToolTipMessage = Resources.ButtonDesc_Medication,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("B138EDFE-F147-4497-BD59-A9523B494DBB"),
               Name = Resources.ButtonName_NewPrescription,
               KeyTip = "N", 
               ButtonCommand = ButtonCommandEnum.NEW_PRESCRIPTION,
               Type = ButtonCommandType.BtnNew,
               Group = ButtonCommandGroup.Medication,
               ToolTipMessage = Resources.ButtonDesc_NewPrescription,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("B64AC889-23A1-4E2D-BDC2-4F74D62E795B"),
               Name = Resources.ButtonName_PrescriptionReview,
               KeyTip = "R",
               ButtonCommand = ButtonCommandEnum.PRESCRIPTION_REVIEW,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.Medication,
               ToolTipMessage = Resources.ButtonDesc_PrescriptionReview,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("4C90FF18-1E25-4C9A-A2D8-595A09F6B8E2"),
               Name = Resources.ButtonName_MedicationPlan,
               KeyTip = "M",
               ButtonCommand = ButtonCommandEnum.MEDICATION_PLAN,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.Medication,
               ToolTipMessage = Resources.ButtonDesc_MedicationPlan,
               IsVisible = false,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("CF524E5F-90E0-4D16-AC92-B50C294B1083"),
               Name = Resources.ButtonName_Monographs,
               KeyTip = "F",
               ButtonCommand = ButtonCommandEnum.MONOGRAPH,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.Medication,
               ToolTipMessage = Resources.ButtonDesc_Monograph,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("A7690D9E-1B18-4DF0-B4EB-08C321A3F7F7"),
               Name = Resources.ButtonName_MedicationRecord,
               KeyTip = "E",
               ButtonCommand = ButtonCommandEnum.MEDICATION_PROFILE,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.Medication,
               ToolTipMessage = Resources.ButtonDesc_MedicationRecord,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("B17BBFC9-E2C2-46CD-A29D-739A9DF157CF"),
               Name = Resources.ButtonName_RegisterActiveDrugs,
               KeyTip = "R",
               ButtonCommand = ButtonCommandEnum.MEDICATION_PROFILE_DELEGATED,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.Medication,
               ToolTipMessage = Resources.ButtonDesc_RegisterActiveDrugs,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("45CB058A-ABF0-457C-83E1-3F5BE8D1D46B"),
               Name = Resources.ButtonName_DEQ,
               KeyTip = "C",
               ButtonCommand = ButtonCommandEnum.CONSULTATION_SUMMARY,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.Medication,
               ToolTipMessage = Resources.ButtonDesc_DEQ,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("255ECBF8-C661-439D-BAD5-80482D3ADB41"),
               Name = Resources.ButtonName_AlertsAndInteractions,
               KeyTip = "R",
               ButtonCommand = ButtonCommandEnum.ALERT_AND_INTERACTION,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.Medication,
               ToolTipMessage = Resources.ButtonDesc_AlertAndInteraction,
               IsVisible = true,
           },

         new ButtonCommandDataContract
         {
             UniqueId = new Guid("8B34F599-EE2A-437B-96C8-9864C56043F4"),
             Name = Resources.ButtonName_InsuranceCoverage,
             KeyTip = "##InsuranceCoverageKeyTip##",
             ButtonCommand = ButtonCommandEnum.INSURANCE_COVERAGE,
             Type = ButtonCommandType.BtnDefault,
             Group = ButtonCommandGroup.Medication,
             ToolTipMessage = Resources.ButtonDesc_InsuranceCoverage,
             IsVisible = true,
         },
           
          new ButtonCommandDataContract
          {
              UniqueId = new Guid("F78EE4BD-AA7A-40A4-9591-44E37D65FBD4"),
              Name = Resources.ButtonName_OpioidTherapy,
              KeyTip = "O",
              ButtonCommand = ButtonCommandEnum.OPIOID_TREATMENT,
              Type = ButtonCommandType.BtnDefault,
              Group = ButtonCommandGroup.Medication,
              ToolTipMessage = Resources.ButtonDesc_OpioidTherapy,
              IsVisible = true,
          },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("BC018712-A0E7-4637-8120-2D7F1234A425"),
               Name = Resources.ButtonName_MultiPrescription,
               KeyTip = "M",
               ButtonCommand = ButtonCommandEnum.GROUP_MULTI_PRESCRIPTION_DRUG,
               Type = ButtonCommandType.BtnDropDown,
               Group = ButtonCommandGroup.Multiprescription,
               ToolTipMessage = Resources.ButtonDesc_MultiPrescription,
               IsVisible = true,
           },

           new ButtonCommandDataContract
           {
               UniqueId = new Guid("3F24A427-15DA-453C-AC5C-DFBF0A0AC2F3"),
               Name = Resources.ButtonName_MultiPrescription,
               KeyTip = "M",
               ButtonCommand = ButtonCommandEnum.MANAGE_MULTI_PRESCRIPTION,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.Multiprescription,
               ToolTipMessage = Resources.ButtonDesc_MultiPrescription,
               IsVisible = true,
           },
           
           new ButtonCommandDataContract
           {
               UniqueId = new Guid("F3C2AB30-D8C5-4CCA-B17A-7826E78E9EEA"),
               Name = Resources.ButtonName_Chemo,
               KeyTip = "H",
               ButtonCommand = ButtonCommandEnum.NEW_CHEMOTHERAPY,
               Type = ButtonCommandType.BtnDefault,
               Group = ButtonCommandGroup.Chemo,
               ToolTipMessage = Resources.ButtonDesc_Chemo,
               IsVisible = true,
           },

          new ButtonCommandDataContract
          {
              UniqueId = new Guid("A575E0BC-5C73-42E4-B717-9EC6162E34E8"),
              Name = Resources.ButtonName_MyDirectory,
              KeyTip = "M",
              ButtonCommand = ButtonCommandEnum.MY_DIRECTORY,
              Type = ButtonCommandType.BtnDefault,
              Group = ButtonCommandGroup.MyDirectory,
              ToolTipMessage = Resources.ButtonDesc_MyDirectory,
              IsVisible = true,
          },

          new ButtonCommandDataContract
          {
              UniqueId = new Guid("0DF6E4D3-2856-18C1-78E7-81118A57E6F4"),
              Name = Resources.ButtonName_Child,
              KeyTip = "E",
              ButtonCommand = ButtonCommandEnum.NEW_NEWBORN,
              Type = ButtonCommandType.BtnNew,
              Group = ButtonCommandGroup.Child,
              ToolTipMessage = Resources.ButtonDesc_Child,
              IsVisible = true,
          },
          new ButtonCommandDataContract
          {
              UniqueId = new Guid("c9b59d95-0fbf-4f60-a06b-b34f96f4100b"),
              Name = Resources.ButtonName_PriorityInitialization,
              KeyTip = "E",
              ButtonCommand = ButtonCommandEnum.PRIORITY_INIT,
              Type = ButtonCommandType.BtnNew,
              Group = ButtonCommandGroup.PUSH_NOTIFICATION,
              ToolTipMessage = Resources.ButtonDesc_PriorityInitialization,
              IsVisible = true,
          },
          new ButtonCommandDataContract
          {
              UniqueId = new Guid("b98f79c8-0c55-48ac-9c60-757505bfa951"),
              Name = Resources.ButtonName_CheckCredential,
              KeyTip = "##CheckCredentialKeyTip##",
              ButtonCommand = ButtonCommandEnum.CREDENTIAL,
              Type = ButtonCommandType.BtnDefault,
              Group = ButtonCommandGroup.Credential,
              ToolTipMessage = Resources.ButtonDesc_CheckCredential,
              IsVisible = true,
          },
          new ButtonCommandDataContract
          {
              UniqueId = new Guid("08a1b8f6-0bef-4fb7-bb97-f3f2ebfff68e"),
              Name = Resources.ButtonName_MedicationAdministration,
              KeyTip = "C",
              ButtonCommand = ButtonCommandEnum.ADMIN_RECORD,
              Type = ButtonCommandType.BtnDefault,
              Group = ButtonCommandGroup.Medication,
              ToolTipMessage = Resources.ButtonDesc_MedicationRecord,
              IsVisible = true,
          }};

        /// <summary>
        /// Returns the CompositeCommand attached to the entry with this UniqueId. On first request
        /// it creates an empty one and stores it, so every later caller, and any code that
        /// registers child commands into it, shares the same instance. Throws
        /// InvalidOperationException when no entry, or more than one, has the Guid.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.CompositeCommand GetCommand(Guid buttonUniqueId)
        {
            // Only reads the current Command; null means nothing has been created or registered
            // for this button yet.
            Microsoft.Practices.Prism.Commands.CompositeCommand command = ButtonArray.Single(b => b.UniqueId == buttonUniqueId).Command;
            if (command != null)
            {
                // Reuses the stored instance so commands already registered into it stay
                // reachable.
                return command;
            }

            // The new composite has no child commands until something registers into it.
            command = new CompositeCommand();
            // Writes the new composite back into the array entry. Without this write, the next
            // call would build a different instance, and registrations made on this one would not
            // be seen by other callers.
            ButtonArray.Single(b => b.UniqueId == buttonUniqueId).Command = command;
            return command;
        }

        /// <summary>
        /// Returns whatever CommandParameter is stored on the matching entry. None of the
        /// initializers set it, so it is null until assigned on the entry. Uses Single, so an
        /// unknown Guid throws.
        /// </summary>
        public object GetCommandParameter(Guid btnUniqueId)
        {
            // Returns the entry's field directly; no default is substituted.
            return ButtonArray.Single(b => b.UniqueId == btnUniqueId).CommandParameter;
        }

        /// <summary>
        /// True when at least one entry of the given Type has Context flags that include every flag
        /// in currentContext. Enum.HasFlag returns true for a zero argument, so passing the default
        /// context makes the answer simply whether any entry of that Type exists.
        /// </summary>
        public bool IsAnyButtonInContext(ButtonCommandType type, ButtonCommandContext currentContext)
        {
            // Filters by Type first, then stops at the first entry whose Context covers
            // currentContext.
            return ButtonArray.Where(b => b.Type == type).Any(b => b.Context.HasFlag(currentContext));
        }

        /// <summary>
        /// Same test as IsAnyButtonInContext, but against DefaultContext, the flags that
        /// IsButtonVisibleInContext also uses. The zero-context case behaves the same way here.
        /// </summary>
        public bool IsAnyButtonInDefaultContext(ButtonCommandType type, ButtonCommandContext currentContext)
        {
            // An empty match set after the Type filter gives false.
            return ButtonArray.Where(b => b.Type == type).Any(b => b.DefaultContext.HasFlag(currentContext));
        }

        /// <summary>
        /// Returns the entries that match the Type and also have ButtonCommand GROUP_PATIENT. In
        /// the shown array that is one entry, with Type BtnDefault. So BtnDefault yields a
        /// one-element list, and any other Type yields an empty list.
        /// </summary>
        public List<ButtonCommandDataContract> GetGroupButtonForType(ButtonCommandType type)
        {
            // ToList builds a new list, but its elements are the shared array entries, so changing
            // them changes the table.
            return ButtonArray.Where(p => p.Type == type && p.ButtonCommand == ButtonCommandEnum.GROUP_PATIENT).ToList();
        }

        /// <summary>
        /// Returns the entry's icon path, or DefaultImagePath when the entry has no Icon. Among the
        /// initializers only the generic-visit entry sets one, so every other Guid gets the default
        /// unless an Icon is assigned on its entry.
        /// </summary>
        public string GetImage(Guid buttonUniqueId)
        {
            // Single throws InvalidOperationException for an unknown or duplicated Guid, before
            // any fallback is considered.
            var btn = ButtonArray.Single(b => b.UniqueId == buttonUniqueId);
            if (btn.Icon == null)
            {
                // Falls back only when Icon itself is null; an Icon whose ImagePath is null
                // returns null instead.
                return DefaultImagePath;
            }
            // Returns the stored path string as it is, for example the pack path set on the
            // generic-visit entry.
            return btn.Icon.ImagePath;
        }

        /// <summary>
        /// Returns the KeyTip text exactly as stored. That includes the empty strings and the
        /// ##-delimited strings used by some entries, and several entries share the same letter.
        /// </summary>
        public string GetKeyTip(Guid buttonUniqueId)
        {
            // No fallback or formatting is applied; a missing Guid throws.
            return ButtonArray.Single(b => b.UniqueId == buttonUniqueId).KeyTip;
        }

        /// <summary>
        /// A button is visible only when all three hold: a non-zero context, DefaultContext
        /// containing every flag of that context, and IsVisible true. Example: an entry with
        /// DefaultContext A|B and IsVisible true is visible for A, for B and for A|B, but not for a
        /// context that adds flag C.
        /// </summary>
        public bool IsButtonVisibleInContext(ButtonCommandContext context, Guid buttonUniqueId)
        {
            // Looked up once so both the flag test and IsVisible read the same entry.
            var btn = ButtonArray.Single(b => b.UniqueId == buttonUniqueId);

            // The default check comes first because HasFlag of a zero value is always true;
            // without it, every entry with IsVisible set would show for an empty context.
            return context != default(ButtonCommandContext) && btn.DefaultContext.HasFlag(context) && btn.IsVisible;
        }

        /// <summary>
        /// Enablement uses Context instead of DefaultContext and ignores IsVisible, so a hidden
        /// entry can still report enabled. A zero context always gives false.
        /// </summary>
        public bool IsButtonEnabledInContext(ButtonCommandContext context, Guid buttonUniqueId)
        {
            // Short-circuit order means a zero context returns false without looking the Guid up,
            // so an unknown Guid only throws for a non-zero context.
            return context != default(ButtonCommandContext) && ButtonArray.Single(b => b.UniqueId == buttonUniqueId).Context.HasFlag(context);
        }

        /// <summary>
        /// Looks up by ButtonCommand with First and returns the live entry object. Throws
        /// InvalidOperationException if no entry has that value. In the shown array each
        /// ButtonCommand value appears once.
        /// </summary>
        public ButtonCommandDataContract GetButton(ButtonCommandEnum name)
        {
            // First, unlike Single, would quietly take the earliest entry if a value were ever
            // repeated.
            return ButtonArray.First(p => p.ButtonCommand == name);
        }

        /// <summary>
        /// Replaces the entry's Command with a fresh CompositeCommand holding only
        /// commandToRegister. A composite stored earlier, including one created by GetCommand, is
        /// no longer referenced by the entry, though callers that already hold it keep it. Calling
        /// this twice for the same button leaves only the second command attached.
        /// </summary>
        public void RegisterCommand(ButtonCommandEnum targetButtonName, System.Windows.Input.ICommand commandToRegister)
        {
            var registeredCommand = new CompositeCommand();
            // The given command becomes the only child of the new composite.
            registeredCommand.RegisterCommand(commandToRegister);
            // The target is found by ButtonCommand, not UniqueId, and the first match wins; a
            // missing value throws.
            ButtonArray.First(p => p.ButtonCommand == targetButtonName).Command = registeredCommand;
        }

        /// <summary>
        /// True when the group has at least one entry with IsVisible set; contexts are not
        /// consulted. Example: Messages holds a hidden messaging entry and a visible new-message
        /// entry, so it returns true.
        /// </summary>
        public bool HasAnyVisibleButtonInGroup(ButtonCommandGroup group)
        {
            // A group with no entries at all returns false.
            return ButtonArray.Any(b => b.Group == group && b.IsVisible);
        }


        /// <summary>
        /// Reads the flag straight from the supplied application context.
        /// </summary>
        private static bool IsOldRamqNumberClaimingActive(IApplicationContext applicationContext)
        {
            // A null applicationContext makes this property access throw NullReferenceException.
            return applicationContext.IsOldRamqNumberClaimingActive;
        }
    }
}
