/*
 * Maps the external-module context by handing its ExternalModuleNms part to
 * RxExternalModuleNmsDataContextConverter. This converter copies no values of its own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
	public class RxExternalModuleDataContextConverter : PharmacyConverterBase<RxExternalModuleDataContext, PrescriptionServiceDataContract>
	{
		public override void Copy(CultureInfo culture, RxExternalModuleDataContext source, PrescriptionServiceDataContract destination)
		{
			CopyTo(culture, source, destination);
		}

		public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxExternalModuleDataContext destination)
		{
			CopyTo(culture, source, destination);
		}
		
		/// <summary>
		/// destination.ExternalModuleNms is passed on without a check, so it must already exist.
		/// The Nms converter writes into it and would throw on null.
		/// </summary>
		public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxExternalModuleDataContext destination)
		{
			RxExternalModuleNmsDataContextConverter.CopyTo(culture, source, destination.ExternalModuleNms);
		}

		public static void CopyTo(CultureInfo culture, RxExternalModuleDataContext source, PrescriptionServiceDataContract destination)
		{
			// A null Nms part is skipped, which leaves the contract's IsRequestNmsTransmission
			// flag as it was.
			if(source.ExternalModuleNms !=null)
			{
				RxExternalModuleNmsDataContextConverter.CopyTo(culture, source.ExternalModuleNms, destination);
			}
		}
	}
}
