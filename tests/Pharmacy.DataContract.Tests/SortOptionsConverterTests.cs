using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Converter;
using Pharmacy.DataContract.Prescription;
using Xunit;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// The Rx list sorted by the comparer a sorting option converts to.
    /// </summary>
    public class SortOptionsConverterTests
    {
        private static PrescriptionServiceSummaryDataContract Summary(long tx, string medication, DateTime? serviceDate)
        {
            return new PrescriptionServiceSummaryDataContract
            {
                TxNumber = new TxNumber { Value = tx },
                PrescriptionUniqueId = Guid.NewGuid(),
                MedicationName = medication,
                ServiceDate = serviceDate,
                WrittenDate = new DateTime(2020, 1, 1)
            };
        }

        [Fact]
        public void RxList_IsOrderedByTheChosenOption_TiesByServiceOrder()
        {
            var list = new List<PrescriptionServiceSummaryDataContract>
            {
                Summary(1, "b", new DateTime(2021, 3, 1)),
                Summary(2, "A", new DateTime(2021, 3, 5)),
                Summary(3, "b", new DateTime(2021, 3, 9)),
                Summary(4, "c", null)
            };
            var converter = new SortOptionsConverter();

            list.Sort(converter.ConvertToComparer(SortingOptions.BrandNameAscending));
            Assert.Equal(new long[] { 2, 3, 1, 4 }, list.Select(s => s.TxNumber.Value));

            list.Sort(converter.ConvertToComparer(SortingOptions.BrandNameDescending));
            Assert.Equal(new long[] { 4, 3, 1, 2 }, list.Select(s => s.TxNumber.Value));

            // Any other option sorts by service date, newest first, an undated service last.
            list.Sort(converter.ConvertToComparer(SortingOptions.None));
            Assert.Equal(new long[] { 3, 2, 1, 4 }, list.Select(s => s.TxNumber.Value));
        }
    }
}
