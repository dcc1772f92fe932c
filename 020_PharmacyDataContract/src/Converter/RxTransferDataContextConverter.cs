/*
 * Maps transfer-in and transfer-out details between RxTransferDataContext and the TransferIN and
 * Transfer objects in the contract's PrescriptionSpecific section. The per-field work is delegated
 * to RxTransferOriginalRxInformationConverter and RxTransferInformationConverter. Toward the
 * context, the single TransferIN object feeds both OriginalRxInformation and TransferIn. Toward
 * the contract, each part is written only when its Type matches the direction it represents, and
 * missing TransferDataContract objects are created on demand.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Converter
{
    public class RxTransferDataContextConverter : PharmacyConverterBase<RxTransferDataContext, PrescriptionServiceDataContract>
    {
        public override void Copy(CultureInfo culture, RxTransferDataContext source, Pharmacy.DataContract.Prescription.PrescriptionServiceDataContract destination)
        {
            CopyTo(culture, source, destination);
        }
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxTransferDataContext destination)
        {
            CopyTo(culture, source, destination);
        }
        /// <summary>
        /// Fills objects that already exist on the destination: OriginalRxInformation, TransferIn
        /// and TransferOut are never created here, so each must be non-null whenever the matching
        /// contract transfer exists. A null TransferIN or Transfer leaves the corresponding context
        /// parts untouched.
        /// </summary>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxTransferDataContext destination)
        {
            if (source.PrescriptionSpecific.TransferIN != null)
            {
                RxTransferOriginalRxInformationConverter.CopyTo(culture, source.PrescriptionSpecific.TransferIN, destination.OriginalRxInformation);
                // This is set after the converter call, so the prescription's WrittenDate is the
                // final value of OriginalWrittenDate. The reverse method does not write it back.
                destination.OriginalRxInformation.OriginalWrittenDate = source.PrescriptionSpecific.WrittenDate;
                RxTransferInformationConverter.CopyTo(culture, source.PrescriptionSpecific.TransferIN, destination.TransferIn);
            }
            if (source.PrescriptionSpecific.Transfer != null)
            {
                RxTransferInformationConverter.CopyTo(culture, source.PrescriptionSpecific.Transfer, destination.TransferOut);
                // QtyTotalIssued is copied separately after the shared transfer converter runs,
                // and only for the outbound transfer.
                destination.TransferOut.QtyTotalIssued = source.PrescriptionSpecific.Transfer.QtyTotalIssued;
            }
        }
        public static void CopyTo(CultureInfo culture, RxTransferDataContext source, PrescriptionServiceDataContract destination)
        {
            if (source.OriginalRxInformation != null)
            {
                if (source.OriginalRxInformation.Type == TransferType.In)
                {
                    if (destination.PrescriptionSpecific.TransferIN == null)
                        destination.PrescriptionSpecific.TransferIN = new TransferDataContract();
                    // OriginalRxInformation and TransferIn both write into the same TransferIN
                    // object, in that order, so any field set by both converters ends up with the
                    // TransferIn value.
                    RxTransferOriginalRxInformationConverter.CopyTo(culture, source.OriginalRxInformation, destination.PrescriptionSpecific.TransferIN);
                }
            }
            if (source.TransferIn != null)
            {
                if (source.TransferIn.Type == TransferType.In)
                {
                    if (destination.PrescriptionSpecific.TransferIN == null)
                        destination.PrescriptionSpecific.TransferIN = new TransferDataContract();
                    RxTransferInformationConverter.CopyTo(culture, source.TransferIn, destination.PrescriptionSpecific.TransferIN);
                }
            }
            if (source.TransferOut != null)
            {
                // A TransferOut whose Type is not Out is skipped. For example, a TransferOut with
                // Type In leaves the contract's Transfer unchanged, or null if it was null.
                if (source.TransferOut.Type == TransferType.Out)
                {
                    if (destination.PrescriptionSpecific.Transfer == null)
                        destination.PrescriptionSpecific.Transfer = new TransferDataContract();
                    RxTransferInformationConverter.CopyTo(culture, source.TransferOut, destination.PrescriptionSpecific.Transfer);
                    destination.PrescriptionSpecific.Transfer.QtyTotalIssued = source.TransferOut.QtyTotalIssued;
                }
            }
        }
    }
}
