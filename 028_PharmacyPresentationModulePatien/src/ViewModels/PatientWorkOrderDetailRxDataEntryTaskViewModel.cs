/*
 * Wraps one task item as a display row for an Rx data-entry task and formats its prescription
 * fields into strings. The getters dereference the record without a null check, so the constructor
 * must receive a non-null contract.
 */
using Pharmacy.Presentation.Container;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.Prescription;
using System;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	public class PatientWorkOrderDetailRxDataEntryTaskViewModel : ContainerViewModel
	{
		public TaskItemDataContract TaskItemDataContract { get; private set; }

		public PatientWorkOrderDetailRxDataEntryTaskViewModel( TaskItemDataContract taskItemDataContract )
			: base( typeof (PatientWorkOrderDetailRxDataEntryTaskViewModel).Name )
		{
			TaskItemDataContract = taskItemDataContract;
		}

		public string PatientName
		{
			get { return TaskItemDataContract.PatientFullName; }
		}

		public string TaskItemType
		{ 
			get { return EnumHelper.GetLocalizedText(TaskItemDataContract.Type); }		
		}

		public string RxNumber
		{
			get
			{
				// Without an Rx number the cell is an empty string rather than a formatted number.
				if (TaskItemDataContract.PrescriptionRxNumber.HasValue)
				{
					return new RxNumber(TaskItemDataContract.PrescriptionRxNumber.Value).To8DigitsString();
				}

				return String.Empty;
			}
		}

		public string WrittenDate
		{ 
			get
			{ 
				if (TaskItemDataContract.PrescriptionWrittenDate.HasValue)
				{
					return DateTimeFormatter.GetLocalizedDate(TaskItemDataContract.PrescriptionWrittenDate.Value);
				}
				return String.Empty;
			}
		}

		public string ProductName
		{
			get
			{
				// Strength and form are appended only when the product name is not blank. For
				// example, the name "Amoxicillin" with strength "500 mg" and form "capsule" gives
				// "Amoxicillin 500 mg capsule", and a missing strength leaves a double space.
				if (!String.IsNullOrWhiteSpace(TaskItemDataContract.PrescriptionProductName))
				{
					return $"{TaskItemDataContract.PrescriptionProductName} {TaskItemDataContract.PrescriptionMedicationStrength} {TaskItemDataContract.PrescriptionMedicationForm}";
				}

				return String.Empty;
			}
		}


        public string PatientNote
		{
			get
			{ 
				return TaskItemDataContract.Comment;
			}
		}
	}
}
