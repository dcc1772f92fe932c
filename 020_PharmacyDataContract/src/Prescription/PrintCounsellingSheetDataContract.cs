/*
 * Plain class with no serialization attributes that gathers what is needed to print a counselling
 * sheet: the active establishment, a monograph event, pharmacist and pharmacy text, resource URLs,
 * a script name with untyped parameters, and a printer name.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Vigilance;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	public class PrintCounsellingSheetDataContract
	{
		#region Public Properties

		public EstablishmentDataContract ActiveEstablishment { get; set; }

		public MonographEventDataContract Monograph { get; set; }

		public string PharmacistSignature { get; set; }

		public string PharmacyName { get; set; }

		public string RxVigilanceResourcesUrl { get; set; }

		public string Url { get; set; }

        public string ScriptName { get; set; }

        public object[] ScriptParams { get; set; }

        public string PrinterName { get; set; }
		#endregion Public Properties
	}
}
