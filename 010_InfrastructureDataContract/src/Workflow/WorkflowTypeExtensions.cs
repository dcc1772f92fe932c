/*
 * Extension helpers for WorkflowType. They look up a localized name by enum member name, sort
 * types into categories with switch lists, decode the six-slot tags array of prescription items
 * into display strings, and build the "already in use" message and detail and the owner tooltip
 * from localized resource formats. ExtractTagValue and FormatAlreadyInUse both check
 * DetailedWotkflowItemInWorkflowListView before calling ForceExtractTagValue. FormatAlreadyInUse
 * and FormatOwnerTooltip share FormatAdditionnalInfo for the user and group text.
 * ForceExtractTagValue rewrites the quantity slot inside the caller's array.
 */
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Enum;
using Infrastructure.DataContract.Resources.Workflow;
using System;
using System.Collections.Generic;
using EnumResources = Infrastructure.DataContract.Resources.Enum;
using WorkflowResources = Infrastructure.DataContract.Resources.Workflow;

namespace Infrastructure.DataContract.Workflow
{
	public static class WorkflowTypeExtensions
	{
		public static string GetString(this WorkflowType type)
		{
			// The resource key is the enum member name, so renaming a member without renaming its
			// resource makes ResourceManager return null.
			return EnumResources.WorkflowType.ResourceManager.GetString(type.ToString());
		}

		public static bool IsPrescriptionWorkflow(this WorkflowType workflowType)
		{
			// This set includes UpdatePrescription, UpdateTransferPrescription,
			// ConsultPrescription and PrintSheet, which the detailed-list-view check below leaves
			// out.
			switch (workflowType)
			{
				case WorkflowType.CreatePrescription:
				case WorkflowType.DeletePrescription:
				case WorkflowType.DeletePrescriptionService:
				case WorkflowType.RefillPrescription:
				case WorkflowType.UpdatePrescription:
				case WorkflowType.UpdatePrescriptionService:
				case WorkflowType.TransferOutPrescription:
				case WorkflowType.UpdateTransferPrescription:
				case WorkflowType.ConsultPrescription:
				case WorkflowType.DeleteTransferPrescription:
				case WorkflowType.MovePrescription:
				case WorkflowType.PrintSheet:
				case WorkflowType.PatientPortalProcessRequest:
				case WorkflowType.PrescribeAcceptedERarPrescription:
					return true;
			}

			return false;
		}

		public static bool IsRefillPrescriptionWorkflow(this WorkflowType workflowType)
		{
			// PatientPortalProcessRequest counts as a refill here and also appears in the
			// prescription and detailed lists.
			return (workflowType == WorkflowType.RefillPrescription || workflowType == WorkflowType.PatientPortalProcessRequest);
		}

		public static bool IsUpdatePrescriptionWorkflow(this WorkflowType workflowType)
		{
			return (workflowType == WorkflowType.UpdatePrescription || workflowType == WorkflowType.UpdatePrescriptionService);
		}

		public static bool IsGroupWorkflow(this WorkflowType workflowType)
		{
			// Any type not listed falls through to false, including Unknown.
			switch (workflowType)
			{
				case WorkflowType.ConsultPatientGroup:
				case WorkflowType.BatchPrinting:
				case WorkflowType.BatchSendNotification:
				case WorkflowType.BatchSendToDispenser:
				case WorkflowType.GroupBatchRefill:
					return true;
			}

			return false;
		}

		public static bool IsCarePlanNoteWorkflow(this WorkflowType workflowType)
        {
			// Only the create and update note types count; any other type returns false.
			switch (workflowType)
			{
				case WorkflowType.CreateCarePlanNote:
				case WorkflowType.UpdateCarePlanNote:
					return true;
			}

			return false;
		}

		/// <summary>
		/// To show that this item can have more detailed info in the workflow list view
		/// The first 6 tags (of type string[]) will be use to show product name, rx number, quantity and service currently under modification
		/// Make sure that defined tags in WorkflowLogic.StartWorkflow match this extension
		/// </summary>
		public static bool DetailedWotkflowItemInWorkflowListView(this WorkflowType workflowType)
		{
			// Every type here is also a prescription workflow; types missing from this list get no
			// tag details in ExtractTagValue or FormatAlreadyInUse.
			switch (workflowType)
			{
				case WorkflowType.CreatePrescription:
				case WorkflowType.DeletePrescription:
				case WorkflowType.DeletePrescriptionService:
				case WorkflowType.RefillPrescription:
				case WorkflowType.UpdatePrescriptionService:
				case WorkflowType.TransferOutPrescription:
				case WorkflowType.DeleteTransferPrescription:
				case WorkflowType.MovePrescription:
				case WorkflowType.PatientPortalProcessRequest:
				case WorkflowType.PrescribeAcceptedERarPrescription:
					return true;
			}

			return false;
		}

		public static bool IsProfessionalServiceWorkflow(this WorkflowType workflowType)
		{
			// Only these three types are professional services; any other type returns false.
			switch (workflowType)
			{
				case WorkflowType.AddPersonSmoking:
				case WorkflowType.AddPersonVaccine:
				case WorkflowType.AddPersonCarePlan:
					return true;
			}

			return false;
		}

		public static bool ExtractTagValue(this WorkflowType workflowType, string[] tags, out string tagValue, out string tagDescription, out string rxNumber, out string dispensedQuantity, out string productName, out string medicationStrength, out string medicationForm, out string txNumber)
		{
			// The outs are cleared first because the && below skips ForceExtractTagValue for
			// non-detailed types, which then return false with every out null.
			tagValue = null;
			tagDescription = null;
			rxNumber = null;
			dispensedQuantity = null;
			productName = null;
			medicationStrength = null;
			medicationForm = null;
			txNumber = null;

			return workflowType.DetailedWotkflowItemInWorkflowListView() &&
				   ForceExtractTagValue(
					   false,
					   tags,
					   out tagValue,
					   out tagDescription,
					   out rxNumber,
					   out dispensedQuantity,
					   out productName,
					   out medicationStrength,
					   out medicationForm,
					   out txNumber
					);
		}

		/// <summary>
		/// Needs a non-null tags array with at least six slots; otherwise every out stays null and
		/// it returns false. When forAlreadyInUseMessage is true, the Tx number from slot 5 is
		/// appended to tagValue.
		/// </summary>
		public static bool ForceExtractTagValue(bool forAlreadyInUseMessage, string[] tags, out string tagValue, out string tagDescription, out string rxNumber, out string dispensedQuantity, out string productName, out string medicationStrength, out string medicationForm, out string txNumber)
		{
			tagValue = null;
			tagDescription = null;
			rxNumber = null;
			dispensedQuantity = null;
			productName = null;
			medicationStrength = null;
			medicationForm = null;
			txNumber = null;

			if (tags != null && tags.Length >= 6)
			{
				if (!string.IsNullOrWhiteSpace(tags[1]))
				{
					// The separator is chosen from the UI culture, and only the exact name "fr-CA"
					// selects a comma.
					var currentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

					string replaceChar = ".";

					if (!string.IsNullOrEmpty(currentCulture.Name) && currentCulture.Name.Equals("fr-CA"))
					{
						replaceChar = ",";
					}

					// Both '.' and ',' become the chosen separator. "2.5" under fr-CA becomes
					// "2,5", which parses as 2.5. A value with a thousands mark, such as
					// "1,234.5", becomes "1.234.5" and fails to parse, so the slot keeps that
					// rewritten text.
					tags[1] = tags[1].Replace(".", replaceChar).Replace(",", replaceChar);
					// On a successful parse, "F" formats with the thread's CurrentCulture and its
					// default decimal digits, for example 2.5 becomes "2.50" where the culture
					// uses two digits. This rewritten value also ends up in dispensedQuantity.
					decimal theQty;
					//the decimal is in the term US culture format (from FillQuantity.ToString())
					if (decimal.TryParse(tags[1], System.Globalization.NumberStyles.Float, new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = replaceChar }, out theQty))
					{
						//send it in the current culture number format
						tags[1] = theQty.ToString("F");
					}
				}
								
				tagValue = tags[0];
				if (forAlreadyInUseMessage && !string.IsNullOrWhiteSpace(tags[5]))
				{
					// For example, slot 0 "123" with slot 5 "2" gives "123 (Tx 2)".
					tagValue += " (Tx " + tags[5] + ")";
				}
				// A description is built only when at least one of slots 1 to 4 has text. A blank
				// quantity is left out of the format, but other blank slots still leave their
				// spaces, so "X", null, "tab" gives "X  tab".
				if (!string.IsNullOrWhiteSpace(tags[1]) || !string.IsNullOrWhiteSpace(tags[2]) || !string.IsNullOrWhiteSpace(tags[3]) || !string.IsNullOrWhiteSpace(tags[4]))
				{
					if (string.IsNullOrWhiteSpace(tags[1]))
					{
						// tagDescription is null at this point, and += on a null string yields
						// just the formatted text.
						tagDescription += string.Format("{0} {1} {2}", tags[2], tags[3], tags[4]);
					}
					else
					{
						tagDescription += string.Format("{0} {1} {2} {3}", tags[1], tags[2], tags[3], tags[4]);
					}
				}

				// if tag description is not null, add it to the value
				if (!string.IsNullOrWhiteSpace(tagDescription))
				{
					// For example, "123" with the description "2.50 Drug 10mg tab" gives "123,
					// 2.50 Drug 10mg tab".
					tagValue += ", " + tagDescription;
				}

				// These outs come from the slots as they stand now, so slot 1 holds the
				// reformatted quantity when parsing succeeded.
				rxNumber = tags[0];
				dispensedQuantity = tags[1];
				productName = tags[2];
				medicationStrength = tags[3];
				medicationForm = tags[4];
				txNumber = tags[5];

				return true;
			}

			return false;
		}

		public static void FormatAlreadyInUse(this WorkflowType workflowType, WorkflowType requestedActionWorkflowType, string[] tags, List<AdditionnalKeyIdentifier> additionnalKeys, WorkflowOwner owner, List<WorkflowOwner> observer, string groupInfo, bool forExecutingActivity, out string message, out string detail)
		{
			// Unknown and ManageDashboardTile leave action empty. Any other requested type adds
			// its localized name in parentheses, such as " (Name)", to the message.
			string action = string.Empty;

			switch (requestedActionWorkflowType)
			{
				case WorkflowType.Unknown:
				case WorkflowType.ManageDashboardTile:
					// case left as is on purpose : '+=' should not be performed
					break;
				default:
					action += " (" + EnumHelper.GetLocalizedText(requestedActionWorkflowType) + ")";
					break;
			}

			// The message format is picked in this order: dashboard tile, executing activity, then
			// the default Rx text.
			if (requestedActionWorkflowType == WorkflowType.ManageDashboardTile)
			{
				message = string.Format(WorkflowResources.WorkflowTypeExtensions.PatientPortalTaskAlreadyInUse, action);
			}
			else if (forExecutingActivity)
			{
				message = string.Format(WorkflowResources.WorkflowTypeExtensions.RxAlreadyInUseCannotStartActivity, action);
			}
			else
			{
				message = string.Format(WorkflowResources.WorkflowTypeExtensions.RxAlreadyInUse, action);
			}

			string locType = GetString(workflowType);

			// For this type with at least one additional key, a count-based text replaces the
			// plain localized type name.
			if (workflowType == WorkflowType.UpdateMultiplePrescriptionService && additionnalKeys != null &&
			    additionnalKeys.Count > 0)
			{
				locType = string.Format(WorkflowResources.WorkflowTypeExtensions.UpdateMultiplePrescriptionServiceCount,
					additionnalKeys.Count);
			}

			// The detail starts with the activity label for dashboard tiles and with the
			// blocking-activity label otherwise; the type text is then appended.
			if (requestedActionWorkflowType == WorkflowType.ManageDashboardTile)
			{
				detail = WorkflowResources.WorkflowTypeExtensions.Activity;
			}
			else
			{
				detail = WorkflowResources.WorkflowTypeExtensions.BlockingActivity;
			}
			
			string value;
			string tagDescription;
			string rxNumber;
			string dispensedQuantity;
			string productName;
			string medicationStrength;
			string medicationForm;
			string txNumber;

			// Passing true appends the Tx suffix; of the outs, only the combined value is used.
			if (workflowType.DetailedWotkflowItemInWorkflowListView() &&
			    ForceExtractTagValue(true, tags, out value, out tagDescription, out rxNumber, out dispensedQuantity, out productName, out medicationStrength, out medicationForm, out txNumber))
			{
				detail += locType + " " + value;
			}
			else
			{
				detail += locType;
			}

			string additionnalInfo = FormatAdditionnalInfo(owner, observer, groupInfo);

			// When there is no owner, no observer and no group, the no-user text is used instead,
			// so the following check fails only if that resource is itself blank.
			if (string.IsNullOrWhiteSpace(additionnalInfo))
			{
				additionnalInfo = WorkflowResources.WorkflowTypeExtensions.ActivityProgressNoUser;
			}

			if (!string.IsNullOrWhiteSpace(additionnalInfo))
			{
				detail += System.Environment.NewLine + additionnalInfo;
			}
		}

		public static string FormatOwnerTooltip(this WorkflowType workflowType, WorkflowOwner owner, List<WorkflowOwner> observer, string groupInfo)
		{
			// Unknown gets no tooltip at all; any other type always gets the user and group text
			// or the no-user tooltip text.
			if (workflowType == WorkflowType.Unknown)
			{
				return null;
			}

			string additionnalInfo = FormatAdditionnalInfo(owner, observer, groupInfo);

			if (string.IsNullOrWhiteSpace(additionnalInfo))
			{
				additionnalInfo = WorkflowResources.WorkflowTypeExtensions.ActivityProgressNoUserTooltip;				
			}

			return additionnalInfo;
		}

		/// <summary>
		/// The owner's name wins over the first observer's, and the rest of the observer list is
		/// ignored. Group text is added after it with ", " when both exist. The method returns null
		/// when there is no owner, no observer and no group.
		/// </summary>
		private static string FormatAdditionnalInfo(WorkflowOwner owner, List<WorkflowOwner> observer, string groupInfo)
		{
			string additionnalInfo = null;

			if (owner != null)
			{
				additionnalInfo = string.Format(WorkflowResources.WorkflowTypeExtensions.User, owner.FirstName, owner.LastName);
			}
			else if (observer != null && observer.Count > 0)
			{
				additionnalInfo = string.Format(WorkflowResources.WorkflowTypeExtensions.User, observer[0].FirstName, observer[0].LastName);
			}

			if (!string.IsNullOrWhiteSpace(groupInfo))
			{
				if (!string.IsNullOrWhiteSpace(additionnalInfo))
				{
					additionnalInfo += ", ";
				}
				additionnalInfo += string.Format(WorkflowResources.WorkflowTypeExtensions.Group, groupInfo);
			}

			return additionnalInfo;
		}
	}
}
