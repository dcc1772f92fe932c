/*
 * One cumulative result line. It ties an order and its test code to a laboratory, subcategory,
 * material, chapter and result code, and carries display texts in several forms. The measured
 * value and the reference range share one value type.
 */
using System;

namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqLaboratoryTestResultCumul
    {
        public string OrderId { get; set; }
        public string OrderTestCode { get; set; }
        public string OrderTestCodeDisplayName { get; set; }
        public string LabOrgName { get; set; }
        public string SubCatCode { get; set; }
        public string SubCatDisplayName { get; set; }
        public string MaterialCode { get; set; }
        public string MaterialDisplayName { get; set; }
        public DateTime EffectiveTime { get; set; }
        public string ChapterName { get; set; }
        /// <summary>
        /// Both sort keys are strings, so any ordering done with them is text ordering rather than
        /// numeric.
        /// </summary>
        public string ChapterSortKey { get; set; }
        public string ResultSortKey { get; set; }
        public string Code { get; set; }
        public string CodeOriginalText { get; set; }
        public string CodeDisplayName { get; set; }
        public string CodeTranslation { get; set; }
        /// <summary>
        /// Value, RangeLow, RangeHigh and RangeString all use DsqLaboratoryTestResultCumulValue,
        /// which holds a decimal form and a string form.
        /// </summary>
        public DsqLaboratoryTestResultCumulValue Value { get; set; }
        public DsqLaboratoryTestResultCumulValue RangeLow { get; set; }
        public DsqLaboratoryTestResultCumulValue RangeHigh { get; set; }
        public DsqLaboratoryTestResultCumulValue RangeString { get; set; }

    }
}
