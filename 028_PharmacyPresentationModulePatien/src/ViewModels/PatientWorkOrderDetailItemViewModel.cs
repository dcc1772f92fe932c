/*
 * Wraps one accounts-receivable detail record as a display row and turns its fields into strings
 * and flags on demand. Most getters tolerate a null record through null-conditional access. Dates
 * are converted to local time and formatted with the application's active culture, which is why a
 * language change re-raises Date.
 */
using System.Globalization;

using Pharmacy.Presentation.Container;
using Pharmacy.DataContract.AR;
using Infrastructure.DataContract.Formatter;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Prescription;
using Infrastructure.Common.Extension;
using System;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	public class PatientWorkOrderDetailItemViewModel : ContainerViewModel
	{
		public ARDetailDataContract ARDetailDataContract { get; private set; }

		public PatientWorkOrderDetailItemViewModel( ARDetailDataContract arDetailDataContract )
			: base( typeof (PatientWorkOrderDetailItemViewModel).Name )
		{
			ARDetailDataContract = arDetailDataContract;
		}

		public override void OnLanguageChange(CultureInfo culture)
		{
			// The base handling runs first, then Date is raised so the bound text is reformatted
			// in the new culture.
			base.OnLanguageChange(culture);
			RaisePropertyChanged(() => Date);
		}

		public string Date
		{
			get
			{
				if (ARDetailDataContract?.CreationDate == null) { return String.Empty; }
				return DateTimeFormatter.GetLocalizedDate(ARDetailDataContract.CreationDate.ToLocalTime(), LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
			}
		}

		public string RxNumber
		{
			get
			{
				// The Rx number takes precedence and is formatted by To8DigitsString. The
				// professional service number is used only when there is no Rx number, and null is
				// returned when both are missing.
				if (ARDetailDataContract?.PrescriptionRxNumber != null) 
                {
                    return new RxNumber(ARDetailDataContract.PrescriptionRxNumber.Value).To8DigitsString();
                }
				else if (ARDetailDataContract?.ProfessionalServiceNumber != null)
				{
					return ARDetailDataContract.ProfessionalServiceNumber.Value.ToString();
				}
				return null;
			}
		}

		public string PatientName
		{
			get
			{
				// With a null record or missing names this yields a single space, not an empty
				// string.
				return $"{ARDetailDataContract?.PatientFirstName} {ARDetailDataContract?.PatientLastName}";
			}
		}

		public string Qty
		{
			get
			{
				// Quantity is shown only for items that have a PrescriptionService, and is
				// formatted by ToMaximumOfTwoDigits.
				if ( ARDetailDataContract?.PrescriptionService == null ) return null;
				return ARDetailDataContract?.Qty.ToMaximumOfTwoDigits();
			}
		}

		public string Description
		{
			get
			{
				return ARDetailDataContract?.Description;
			}
		}

		public string Taxable
		{
			get
			{ 
				return ARDetailDataContract?.TaxableAttribute.GetTaxableAbbreviation();
			}
		}


		public decimal? Amount
		{
			get
			{
				return ARDetailDataContract?.Amount;
			}
		}

		public string Source
		{ 
			get 
			{
				return EnumHelper.GetLocalizedText(ARDetailDataContract?.Source);
			}
		}

		public string PatientNote
		{
			get
			{
				return ARDetailDataContract?.PatientNote;
			}
		}

		public string CreationUserFullName
		{
			get
			{
				return ARDetailDataContract?.CreationUserFullName;
			}
		}

		public string CreationDate
		{
			get
			{
				if (ARDetailDataContract?.CreationDate == null) { return String.Empty; }
				else
				{ 
					// Uses the same creation date as Date, but formatted as a date with time.
					return ARDetailDataContract.CreationDate.ToLocalTime().GetLocalizedDateTime(LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
				}
			}
		}

		public bool IsDeferred
		{ 
			get
			{
				if (ARDetailDataContract == null)
				{
					return false;
				}
				else return ARDetailDataContract.IsDeferred();
			}
		}

		public bool IsDeleted
		{
			get
			{
				if (ARDetailDataContract == null)
				{
					return false;
				}
				else return ARDetailDataContract.Deleted != null;
			}
		}
	}
}
