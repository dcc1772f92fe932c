using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.TaskItem;
using Xunit;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// The dashboard's task-item rules.
    /// </summary>
    public class TaskItemTests
    {
        private const string IdentityPayload = "{\"patient\":{\"documentType\":0}}";

        [Fact]
        public void HasPendingIdentityVerification_CountsAConsentTaskButNotAnOutsideRefillDataEntry()
        {
            var dataEntry = new TaskItemCollectionDataContract
            {
                new TaskItemDataContract { Type = TaskItemType.RxDataEntryFromOutsideRefill, Status = TaskItemStatus.NotStarted, Payload = IdentityPayload }
            };
            var consent = new TaskItemCollectionDataContract
            {
                new TaskItemDataContract { Type = TaskItemType.PharmacyLinkPatientProfileConsent, Status = TaskItemStatus.NotStarted, Payload = IdentityPayload }
            };

            Assert.False(dataEntry.HasPendingIdentityVerification());
            Assert.True(consent.HasPendingIdentityVerification());
        }

        [Fact]
        public void GetPatientFromTasks_OfNoCollection_IsNoPatient()
        {
            TaskItemCollectionDataContract tasks = null;

            Assert.Null(tasks.GetPatientFromTasks(Infrastructure.DataContract.Enum.EnumCanadaProvince.None));
        }
    }
}
