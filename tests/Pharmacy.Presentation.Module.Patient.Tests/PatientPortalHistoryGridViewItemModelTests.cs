using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Xunit;

namespace Pharmacy.Presentation.Module.Patient.Tests
{
    public class PatientPortalHistoryGridViewItemModelTests
    {
        [Fact]
        public void ARowReusedForATaskWithoutPayloadDropsThePayloadOfTheTaskBefore()
        {
            // The view-model base needs the WPF application, which Mono lacks.
            var row = (PatientPortalHistoryGridViewItemModel)FormatterServices.GetUninitializedObject(typeof(PatientPortalHistoryGridViewItemModel));
            row.SetCurrentTaskItemDataContract(new TaskItemDataContract { Payload = "{\"NoKnownAllergy\":true}" });

            row.SetCurrentTaskItemDataContract(new TaskItemDataContract { Payload = string.Empty });

            Assert.False(row.IsAllergyPayload);
        }
    }
}
