using System;
using System.Reflection;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModel;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class PreAuthorizedRefillEditorDetailBaseViewModelTests
    {
        [Fact]
        public void AnOnHandChangeRecalculatesTheRefillQuantityAndItsDaysSupply()
        {
            // 30 units for 30 days, a refill due today and taken in 30 days.
            var item = new PreAuthorizedRefillInfoItemDataContract
            {
                QtyFilled = 30,
                DueDate = DateTime.Today,
                NextServiceDate = DateTime.Today.AddDays(30),
                RefillQuantity = 30,
                RefillDaysSupply = 30,
                PrescriptionService = new PrescriptionServiceDataContract
                {
                    PrescriptionSpecific = new PrescriptionSpecificDataContract(),
                    PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract { ServiceDate = DateTime.Today.AddDays(-30) },
                    Common = new PrescriptionServiceCommonDataContract { DaysSupply = 30 }
                }
            };
            // The view-model base needs the WPF application, which Mono lacks; the quantities read nothing that it sets.
            var row = (PreAuthorizedRefillEditorDetailBaseViewModel)FormatterServices.GetUninitializedObject(typeof(PreAuthorizedRefillEditorDetailBaseViewModel));
            typeof(PreAuthorizedRefillEditorDetailBaseViewModel).GetField("_preAuthorizedRefillInfoItem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(row, item);

            row.QtyOnHand = 10;

            Assert.Equal(20, row.RefillQuantity);
            Assert.Equal((short)20, row.RefillDaysSupply);
        }
    }
}
