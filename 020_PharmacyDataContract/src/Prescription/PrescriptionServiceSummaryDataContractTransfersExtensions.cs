/*
 * Extension methods that read transfer details from prescription service summaries. Outgoing and
 * typed transfers are found by casting the summary to the transfer summary subtype, while incoming
 * transfers come from the TransferIn members that every summary has. Most methods use
 * null-conditional access, so a null summary yields false, null or TransferType.None instead of
 * failing.
 */
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Prescription
{
    public static class PrescriptionServiceSummaryDataContractTransfersExtensions
    {
        /// <summary>
        /// A null summary gives false, because both checks it calls are null-safe.
        /// </summary>
        public static bool IsTransfer(this PrescriptionServiceSummaryDataContract summary)
        {
            return summary.IsTransferIn() || summary.IsTransferOut();
        }

        /// <summary>
        /// A summary that is not the transfer subtype casts to null, so the comparison is false
        /// rather than throwing.
        /// </summary>
        public static bool IsTransferOut(this PrescriptionServiceSummaryDataContract summary)
        {
            return summary?.AsTransferPrescriptionServiceSummaryDataContract()?.TransferType == TransferType.Out;
        }

        /// <summary>
        /// Looks only at the incoming transfer id on the base summary; the subtype is not
        /// consulted.
        /// </summary>
        public static bool IsTransferIn(this PrescriptionServiceSummaryDataContract summary)
        {
            return summary?.TransferInUniqueId != null;
        }

        public static Guid? TryGetTransferUniqueId(this PrescriptionServiceSummaryDataContract summary)
        {
            return summary?.AsTransferPrescriptionServiceSummaryDataContract()?.TransferUniqueId;
        }

        public static DateTime? TryGetTransferDate(this PrescriptionServiceSummaryDataContract summary)
        {
            return summary?.AsTransferPrescriptionServiceSummaryDataContract()?.TransferDate;
        }

        /// <summary>
        /// Falls back to TransferType.None when the summary is null or not a transfer summary; a
        /// transfer-in recorded only in the TransferIn members still yields None here.
        /// </summary>
        public static TransferType TryGetTransferType(this PrescriptionServiceSummaryDataContract summary)
        {
            return (summary?.AsTransferPrescriptionServiceSummaryDataContract()?.TransferType).GetValueOrDefault(TransferType.None);
        }

        /// <summary>
        /// Accepts the broader basic-summary type; the "as" cast returns null both for a null
        /// summary and for any other subtype.
        /// </summary>
        public static TransferPrescriptionServiceSummaryDataContract AsTransferPrescriptionServiceSummaryDataContract(this PrescriptionServiceBasicSummaryDataContract summary)
        {
            return summary as TransferPrescriptionServiceSummaryDataContract;
        }

        /// <summary>
        /// Builds a transfer contract from the subtype's own members and returns null for
        /// non-transfer or null summaries.
        /// </summary>
        public static TransferDataContract GetTransferDataContract(this PrescriptionServiceSummaryDataContract summary)
        {
            var transferSummary = summary.AsTransferPrescriptionServiceSummaryDataContract();
            if (transferSummary != null)
            {
                return new TransferDataContract
                {
                    UniqueId = transferSummary.TransferUniqueId,
                    Type = transferSummary.TransferType,
                    TransferDate = transferSummary.TransferDate,
                    TransferredQty = transferSummary.TransferredQty,
                };
            }
            return null;
        }

        /// <summary>
        /// The summary must not be null, and TransferInDate must hold a value whenever
        /// TransferInUniqueId does, because both are read without a null check; the type is fixed
        /// to In.
        /// </summary>
        public static TransferDataContract GetTransferInDataContract(this PrescriptionServiceSummaryDataContract summary)
        {
            if (summary.TransferInUniqueId != null)
            {
                return new TransferDataContract
                {
                    UniqueId = summary.TransferInUniqueId.Value,
                    Type = TransferType.In,
                    TransferDate = summary.TransferInDate.Value,
                    TransferredQty = summary.TransferInTransferredQty,
                };
            }
            return null;
        }
    }
}
