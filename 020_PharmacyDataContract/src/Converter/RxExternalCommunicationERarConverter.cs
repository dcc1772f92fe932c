/*
 * Copies the single TorsaTroERarPrescriptionCount value between RxExternalCommunicationERar and
 * the contract's PrescriptionSpecific part, with each Copy override forwarding to the matching
 * static CopyTo.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
	public class RxExternalCommunicationERarConverter : PharmacyConverterBase<RxExternalCommunicationERar, PrescriptionServiceDataContract>
	{
		public override void Copy(CultureInfo culture, RxExternalCommunicationERar source, PrescriptionServiceDataContract destination)
		{
			CopyTo(culture, source, destination);
		}

		public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxExternalCommunicationERar destination)
		{
			CopyTo(culture, source, destination);
		}
		
		/// <summary>
		/// The count is assigned directly in both directions, and the contract's
		/// PrescriptionSpecific part must be non-null on whichever side it is read or written.
		/// </summary>
		public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxExternalCommunicationERar destination)
		{
			destination.TorsaTroERarPrescriptionCount = source.PrescriptionSpecific.TorsaTroERarPrescriptionCount;

		}

		public static void CopyTo(CultureInfo culture, RxExternalCommunicationERar source, PrescriptionServiceDataContract destination)
		{
			destination.PrescriptionSpecific.TorsaTroERarPrescriptionCount = source.TorsaTroERarPrescriptionCount;

		}
	}
}
