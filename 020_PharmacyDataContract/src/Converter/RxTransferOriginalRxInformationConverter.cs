/*
 * Copies the original-prescription figures of a transfer between RxTransferOriginalRxInformation
 * and TransferDataContract: first and last service dates, never-filled flag, original Rx number,
 * total issued, remaining quantity and remaining refills. It covers different TransferDataContract
 * members than RxTransferInformationConverter, and Type is the only member both set when reading
 * from the contract. Neither CopyTo reads the culture argument.
 */
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxTransferOriginalRxInformationConverter : PharmacyConverterBase<RxTransferOriginalRxInformation, TransferDataContract>
    {
        public override void Copy(CultureInfo culture, RxTransferOriginalRxInformation source, TransferDataContract destination)
        {
            CopyTo(culture, source, destination);
        }

        public override void Copy(CultureInfo culture, TransferDataContract source, RxTransferOriginalRxInformation destination)
        {
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Destination est de type RxTransferOriginalRxInformation
        /// </summary>
        public static void CopyTo(CultureInfo culture, TransferDataContract source, RxTransferOriginalRxInformation destination)
        {
            // A non-transfer contract leaves the destination wholly untouched, Type included,
            // whereas RxTransferInformationConverter resets Type to None.
            if (source.IsTransfer())
            {
                destination.FirstServiceDate = source.FirstServiceDate;
                destination.LastServiceDate = source.LastServiceDate;
                destination.NeverFilled = source.NeverFilled;
                destination.OriginalRxNumber = source.OriginalRxNumber;
                destination.QtyTotalIssued = source.QtyTotalIssued;
                destination.RemainingQty = source.RemainingQty;
                destination.RemainingRefills = source.RemainingRefills;
                // Type is copied only in this direction; the reverse CopyTo leaves the contract's
                // Type as it was.
                destination.Type = source.Type;
            }
        }

        /// <summary>
        /// Destination est de type TransferDataContract
        /// </summary>
        public static void CopyTo(CultureInfo culture, RxTransferOriginalRxInformation source, TransferDataContract destination)
        {
            if (destination == null)
                destination = new TransferDataContract();

            // Unlike the read direction, there is no IsTransfer check, so the seven values are
            // always written.
            destination.FirstServiceDate = source.FirstServiceDate;
            destination.LastServiceDate = source.LastServiceDate;
            destination.NeverFilled = source.NeverFilled;
            destination.OriginalRxNumber = source.OriginalRxNumber;
            destination.QtyTotalIssued = source.QtyTotalIssued;
            destination.RemainingQty = source.RemainingQty;
            destination.RemainingRefills = source.RemainingRefills;
        }
    }
}
