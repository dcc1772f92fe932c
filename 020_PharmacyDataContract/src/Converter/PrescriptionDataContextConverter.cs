/*
 * Converts between PrescriptionDataContext and PrescriptionServiceDataContract by handing each
 * section (detail, other, transfer, DIS detail, external communication, external module) to its
 * own Rx converter, and also loads a balance-owing transaction into a context's detail. The
 * instance Copy overrides only route to the static CopyTo methods. None of the CopyTo methods
 * creates destination objects, so the destination must already exist, together with the nested
 * parts it writes into, such as PrescriptionServiceSpecific, or Detail with its Identification,
 * Quantities and Product.
 */
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// Names this class as its own TypeConverter, so TypeDescriptor lookups for this type return
    /// it.
    /// </summary>
    [TypeConverter(typeof(PrescriptionDataContextConverter))]
    public class PrescriptionDataContextConverter : PharmacyConverterBase<PrescriptionDataContext, PrescriptionServiceDataContract>
    {
        public override void Copy(CultureInfo culture, PrescriptionDataContext source, PrescriptionServiceDataContract destination)
        {
            // The culture argument is not forwarded; CopyTo receives CultureInfo.CurrentCulture
            // instead.
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, PrescriptionDataContext destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }


        /// <summary>
        /// Contract to context: the ids come from PrescriptionServiceSpecific, then each section
        /// converter receives the whole source contract and fills its own part of the destination.
        /// </summary>
        public static void CopyTo(CultureInfo currentCulture, PrescriptionServiceDataContract source, PrescriptionDataContext destination)
        {
            destination.Id = source.PrescriptionServiceSpecific.Id;
            destination.UniqueId = source.PrescriptionServiceSpecific.UniqueId;

            RxDetailDataContextConverter.CopyTo(currentCulture, source, destination.Detail);
            RxOtherDetailDataContextConverter.CopyTo(currentCulture, source, destination.Other);
            RxTransferDataContextConverter.CopyTo(currentCulture, source, destination.Transfer);
            RxDisDetailDataContextConverter.CopyTo(currentCulture, source, destination.DisDetail);
            RxExternalCommunicationDataContextConverter.CopyTo(currentCulture, source, destination.ExternalCommunicationModule);
            RxExternalModuleDataContextConverter.CopyTo(currentCulture, source, destination.ExternalModule);
        }

        /// <summary>
        /// Convert PrescriptionDataContext to PrescriptionServiceDataContract
        /// </summary>
        public static void CopyTo(CultureInfo currentCulture, PrescriptionDataContext source, PrescriptionServiceDataContract destination)
        {
            // Context to contract: the ids go back into the destination's
            // PrescriptionServiceSpecific.
            destination.PrescriptionServiceSpecific.Id = source.Id;
            destination.PrescriptionServiceSpecific.UniqueId = source.UniqueId;

            // Each section is copied only when present, so a null section leaves the matching
            // destination data as it was rather than clearing it.
            if (source.Detail != null)
            {
                // This is read before the detail converter runs, so OriginalRx must be set
                // whenever Detail is.
                destination.PrescriptionSpecific.UniqueId = source.Detail.OriginalRx.UniqueId;
                RxDetailDataContextConverter.CopyTo(currentCulture, source.Detail, destination);
            }

            if (source.Other != null)
            {
                RxOtherDetailDataContextConverter.CopyTo(currentCulture, source.Other, destination);
            }

            if (source.Transfer != null)
            {
                RxTransferDataContextConverter.CopyTo(currentCulture, source.Transfer, destination);
            }

            if (source.DisDetail != null)
            {
                RxDisDetailDataContextConverter.CopyTo(currentCulture, source.DisDetail, destination);
            }

            if (source.ExternalCommunicationModule != null)
            {
                RxExternalCommunicationDataContextConverter.CopyTo(currentCulture, source.ExternalCommunicationModule, destination);
            }

            if (source.ExternalModule != null)
            {
                RxExternalModuleDataContextConverter.CopyTo(currentCulture, source.ExternalModule, destination);
            }
        }

        public static void CopyTo(CultureInfo currentCulture, BalanceOwingTransactionDataContract source, PrescriptionDataContext destination)
        {
            // TargetUniqueId becomes the context's UniqueId; Id is left unchanged.
            destination.UniqueId = source.TargetUniqueId;
            destination.Detail.Identification.RxNumber = source.RxNumber;
            destination.Detail.Identification.TxNumber = source.TxNumber;
            destination.Detail.Quantities.QtyIssued = source.QtyIssued;
            destination.Detail.Quantities.BalanceOwingTotalQtyIssued = source.BalanceOwingTotalQtyIssued;
            destination.Detail.Product.MedicationStrength = source.MedicationStrength;
            destination.Detail.Product.MedicationForm = source.MedicationForm;
            destination.Detail.Product.ProductUniqueId = source.ProductUniqueId;
            destination.Detail.Identification.ServiceDate = source.ServiceDate;
            destination.Detail.Identification.PrescriptionIdentifier = source.PrescriptionIdentifier;
            destination.Detail.Product.ProductName = source.ProductName;
            destination.Detail.Product.ProductIdentifier = source.ProductIdentifier;

            // LastBalanceOwing must be non-null; at index zero no padding is needed, and the items
            // array holds only that delivery.
            if (source.LastBalanceOwing.DeliveryIndex == 0)
            {
                destination.Detail.Quantities.BalanceOwing = new PrescriptionServiceBalanceOwingDataContract()
                {
                    Items = new[] { source.LastBalanceOwing }
                };
            }
            else
            {
                // Empty items are inserted ahead of the last delivery until its position equals
                // DeliveryIndex, e.g. index 2 gives [empty, empty, last] of length 3; a negative
                // index skips the loop.
                var items = new System.Collections.Generic.List<PrescriptionServiceBalanceOwingItemDataContract>() { source.LastBalanceOwing };

                for (var i = 0; i < source.LastBalanceOwing.DeliveryIndex; i++)
                {
                    items.Insert(i, new PrescriptionServiceBalanceOwingItemDataContract());
                }

                destination.Detail.Quantities.BalanceOwing = new PrescriptionServiceBalanceOwingDataContract()
                {
                    Items = items.ToArray()
                };
            }
        }
    }
}
