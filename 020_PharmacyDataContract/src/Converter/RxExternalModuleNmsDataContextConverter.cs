/*
 * Copies the IsRequestNmsTransmission flag between RxExternalModuleNmsDataContext and the
 * contract's PrescriptionServiceSpecific part. RxExternalModuleDataContextConverter calls these
 * static CopyTo methods directly for the Nms part of its context.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
	public class RxExternalModuleNmsDataContextConverter : PharmacyConverterBase<RxExternalModuleNmsDataContext, PrescriptionServiceDataContract>
	{
		public override void Copy(CultureInfo culture, RxExternalModuleNmsDataContext source, PrescriptionServiceDataContract destination)
		{
			CopyTo(culture, source, destination);
		}

		public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxExternalModuleNmsDataContext destination)
		{
			CopyTo(culture, source, destination);
		}
		
		/// <summary>
		/// Neither direction checks for null, so both the context object and the contract's
		/// PrescriptionServiceSpecific part must exist.
		/// </summary>
		public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxExternalModuleNmsDataContext destination)
		{
			destination.IsRequestNmsTransmission = source.PrescriptionServiceSpecific.IsRequestNmsTransmission;

		}

		public static void CopyTo(CultureInfo culture, RxExternalModuleNmsDataContext source, PrescriptionServiceDataContract destination)
		{
			destination.PrescriptionServiceSpecific.IsRequestNmsTransmission = source.IsRequestNmsTransmission;

		}
	}
}
