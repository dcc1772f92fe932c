using System.Collections.Generic;
using System.Globalization;

using Syrafen.Shared.Common;

using Syrafen.Shared.DSQ.BusinessObjects;
using Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestResultsCumul;

namespace Syrafen.Shared.DSQ.Labs
{
    /// <summary>
    /// Reads the cumulative laboratory results reply into the list that BilbyObject returns.
    /// </summary>
    public static class LaboratoryTestResultsCumulExtension
    {
        /// <summary>
        /// One entry per result of the reply; a reply without a controlActEvent gives an empty list.
        /// </summary>
        public static List<DsqLaboratoryTestResultCumul> ToDsqLaboratoryTestList(this LabCumulResp response)
        {
            var result = new List<DsqLaboratoryTestResultCumul>();
            if (response.controlActEvent?.subject == null) return result;

            foreach (var subject in response.controlActEvent.subject)
                if (subject.result != null) result.Add(subject.result.Read());
            return result;
        }

        private static DsqLaboratoryTestResultCumul Read(this LabCumulRespResult item)
        {
            var result = new DsqLaboratoryTestResultCumul
            {
                OrderId = item.orderId?.extension,
                OrderTestCode = item.orderTestCode?.code,
                OrderTestCodeDisplayName = item.orderTestCode?.displayName,
                LabOrgName = item.laboratory.Read(),
                SubCatCode = item.subCategory?.code,
                SubCatDisplayName = item.subCategory?.displayName,
                MaterialCode = item.material?.code,
                MaterialDisplayName = item.material?.displayName,
                ChapterName = item.chapterName.Read(),
                ChapterSortKey = item.chapterSortKey.Read(),
                ResultSortKey = item.resultSortKey.Read(),
                Code = item.code?.code,
                CodeOriginalText = item.code?.originalText?.Text?.Join(" "),
                CodeDisplayName = item.code?.displayName,
                CodeTranslation = item.translation?.code,
                Value = item.value.ReadValue(),
                RangeLow = item.rangeLow.ReadValue(),
                RangeHigh = item.rangeHigh.ReadValue(),
                RangeString = item.rangeText.ReadValue()
            };
            if (item.effectiveTime?.value != null) result.EffectiveTime = DsqDateParser.Parse(item.effectiveTime.value, false);
            return result;
        }

        private static string Read(this ST st) => st?.Text?.Join(" ");

        /// <summary>
        /// A quantity gives its value and unit, a text its string; the type is the HL7 data type name.
        /// </summary>
        private static DsqLaboratoryTestResultCumulValue ReadValue(this ANY value)
        {
            switch (value)
            {
                case PQ pq:
                    return new DsqLaboratoryTestResultCumulValue { Type = "PQ", Value = pq.value == null ? 0 : decimal.Parse(pq.value, CultureInfo.InvariantCulture), Unit = pq.unit };
                case INT number:
                    return new DsqLaboratoryTestResultCumulValue { Type = "INT", Value = number.value == null ? 0 : decimal.Parse(number.value, CultureInfo.InvariantCulture) };
                case ST text:
                    return new DsqLaboratoryTestResultCumulValue { Type = "ST", ValueString = text.Read() };
                default:
                    return null;
            }
        }
    }
}
