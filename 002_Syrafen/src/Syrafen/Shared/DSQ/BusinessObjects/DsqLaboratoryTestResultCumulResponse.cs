/*
 * Response carrying cumulative result lines, plus the value type they use.
 */
using System.Collections.Generic;

namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqLaboratoryTestResultCumulResponse : DsqResponse
    {
        public List<DsqLaboratoryTestResultCumul> Items { get; set; }
    }

    /// <summary>
    /// Holds a value both as a decimal and as a string, with its type and unit.
    /// </summary>
    public class DsqLaboratoryTestResultCumulValue
    {
        public string Type { get; set; }
        public decimal Value { get; set; }
        public string ValueString { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Joins the four fields with " / ". E.g. Type "PQ", Value 5.2, null ValueString and Unit
        /// "g" give "PQ / 5.2 /  / g".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} / {1} / {2} / {3}", Type, Value, ValueString, Unit);
        }
    }
}
