/*
 * Adds read-only helpers on PrescriptionServiceCommonDataContract: one builds display text from
 * the decoded sig and indication, and the others inspect the compound. AllRelatedProductUniqueIds
 * relies on IsCompound to decide whether compound ingredients are gathered, so both must agree on
 * what counts as a compound. None of these methods change the contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.DataContract.Prescription
{
    public static class PrescriptionServiceCommonDataContractExtensions
    {
        #region Public Methods

        /// <summary>
        ///     Returns a concatenation of SigDeocded and IndicationDecoded
        /// </summary>
        /// <param name="prescriptionService">SigAndIndicaton parameters</param>
        /// <returns>concatenation of SigDeocded and IndicationDecoded</returns>
        public static string SigAndIndicationDecoded(this PrescriptionServiceCommonDataContract prescriptionService)
        {
            // A null service yields an empty string, not null.
            if (prescriptionService == null)
            {
                return string.Empty;
            }

            // Without an indication the sig is returned alone and may itself be null; otherwise
            // both are joined, e.g. sig "Take 1 tablet" and indication "for pain" give "Take 1
            // tablet - for pain".
            return string.IsNullOrEmpty(prescriptionService.IndicationDecoded) ?
                   prescriptionService.SigDecoded :
                   $"{prescriptionService.SigDecoded} - {prescriptionService.IndicationDecoded}";
        }

        public static bool IsCompound(this PrescriptionServiceCommonDataContract prescriptionServiceCommon)
        {
            // Any non-null Compound counts, even one whose Composition is null or empty.
            return prescriptionServiceCommon != null && prescriptionServiceCommon.Compound != null;
        }

        public static IEnumerable<Guid> AllRelatedProductUniqueIds(this PrescriptionServiceCommonDataContract prescriptionServiceCommon)
        {
            var returnValue = new List<Guid>();

            // The service's own product comes first, then each composition entry's ProductUniqueId
            // in list order; duplicates are kept.
            if (prescriptionServiceCommon.ProductUniqueId.HasValue)
            {
                returnValue.Add(prescriptionServiceCommon.ProductUniqueId.Value);
            }

            if (prescriptionServiceCommon.IsCompound())
            {
                if (prescriptionServiceCommon.Compound?.Composition != null)
                {
                    returnValue.AddRange(prescriptionServiceCommon.Compound.Composition.Select(c => c.ProductUniqueId));
                }
            }

            return returnValue;
        }

        #endregion Public Methods
    }
}
