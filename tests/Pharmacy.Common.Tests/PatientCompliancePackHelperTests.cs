namespace Pharmacy.Common.Tests
{
    using System;
    using System.Collections.Generic;
    using Infrastructure.DataContract.Enum;
    using Pharmacy.Common.Helper;
    using Pharmacy.DataContract.CompliancePack;
    using Pharmacy.DataContract.Prescription;
    using Xunit;

    /// <summary>
    /// The hour columns of a compliance pack layout in hour-of-administration mode.
    /// </summary>
    public class PatientCompliancePackHelperTests
    {
        private static readonly PatientCompliancePackDataContract HourPack = new PatientCompliancePackDataContract { AdministrationType = AdministrationType.HourOfAdministration };

        private static HoaCalendarDataContract Calendar(params int[] hours)
        {
            var values = new HoaCalendarValues();
            foreach (int hour in hours)
            {
                values.Add(new HoaCalendarValue { Column = new HoaCalendarColumn { Hour = TimeSpan.FromHours(hour) }, Value = 1 });
            }
            return new HoaCalendarDataContract { Values = values };
        }

        private static PatientCompliancePackVersionDetailDataContract Detail(PrescriptionServiceDataContract service)
        {
            return new PatientCompliancePackVersionDetailDataContract { ProductName = "Product", HoaCalendar = Calendar(8, 20), FullPrescriptionService = service };
        }

        private static PrescriptionServiceDataContract Service(HoaCalendarDataContract calendar)
        {
            var service = new PrescriptionServiceDataContract();
            service.PrescriptionSpecific.HoaCalendar = calendar;
            return service;
        }

        [Fact]
        public void GetCompliancePackLayout_AnEmptyServiceListTakesTheHoursFromTheDetails()
        {
            var details = new List<PatientCompliancePackVersionDetailDataContract> { Detail(Service(Calendar(8, 20))) };

            var layout = PatientCompliancePackHelper.GetCompliancePackLayout(new List<PrescriptionServiceDataContract>(), HourPack, null, details, null, null, TimeZoneInfo.Utc, 0, false);

            Assert.Equal(2, layout.Headers.Count);
            Assert.Equal(2, layout.RxList[0].Posologies.Count);
        }

        [Fact]
        public void GetCompliancePackLayout_SkipsDetailsWithoutServiceAndValuesWithoutColumn()
        {
            var calendar = Calendar(8);
            calendar.Values.Add(new HoaCalendarValue { Value = 1 });
            var details = new List<PatientCompliancePackVersionDetailDataContract> { Detail(null), Detail(Service(calendar)) };

            var layout = PatientCompliancePackHelper.GetCompliancePackLayout(null, HourPack, null, details, null, null, TimeZoneInfo.Utc, 0, false);

            Assert.Single(layout.Headers);
            Assert.Equal(2, layout.RxList.Count);
        }
    }
}
