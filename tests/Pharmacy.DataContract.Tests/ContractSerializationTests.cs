using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Support;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Claim;
using Xunit;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// Contracts as the services send them: through the data contract serializer and back.
    /// </summary>
    public class ContractSerializationTests
    {
        private static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void DetailsClaimReportResponse_IsSentWithItsFixedPageSize()
        {
            var back = RoundTrip(new DetailsClaimReportResponseDataContract { TotalTransaction = 3 });

            Assert.Equal(3, back.TotalTransaction);
            Assert.Equal(14, back.PageSize);
        }

        [Fact]
        public void CloneDatabaseRequest_IsSentWithItsFixedSuffixAndOffset()
        {
            var back = RoundTrip(new CloneDatabaseDataContract { TenantIds = "1,2" });

            Assert.Equal("1,2", back.TenantIds);
            Assert.Equal("Extraction", back.DatabaseSuffix);
            Assert.Equal("0", back.Offset);
        }

        [Fact]
        public void TotalFileAssociations_AreSentAsACollection()
        {
            var back = RoundTrip(new TotalFileAssociationCollectionDataContract { { 7, 2 } });

            Assert.Equal(2, back[7]);
        }

        /// <summary>
        /// A request to add compositions to a compound, as the client sends it.
        /// </summary>
        [Fact]
        public void AddCompoundCompositionRequest_IsSentWithItsCompoundAndCompositions()
        {
            var request = new AddPrescriptionCompoundCompositionDataContract
            {
                PrescriptionCompoundId = 42,
                PrescriptionCompoundCompositions = new List<PrescriptionCompoundCompositionDataContract> { new PrescriptionCompoundCompositionDataContract() }
            };

            var back = RoundTrip(request);

            Assert.Equal(42, back.PrescriptionCompoundId);
            Assert.Single(back.PrescriptionCompoundCompositions);
        }

        /// <summary>
        /// The answer whether a prescription's original service can be deleted, as the service
        /// sends it.
        /// </summary>
        [Fact]
        public void CanDeleteOriginalServiceAnswer_IsSentWithItsPrescription()
        {
            var back = RoundTrip(new CanDeleteOriginalPrescriptionServiceDataContract { PrescriptionId = 42, CanDelete = true });

            Assert.Equal(42, back.PrescriptionId);
            Assert.True(back.CanDelete);
        }

        /// <summary>
        /// The answer whether a prescription has a transfer out, as the service sends it back.
        /// </summary>
        [Fact]
        public void TransferOutExistResult_IsSentWithItsPrescriptionAndAnswer()
        {
            var back = RoundTrip(new GetTransferOutExistForPrescriptionResultDataContract { PrescriptionId = 42, Exist = true });

            Assert.Equal(42, back.PrescriptionId);
            Assert.True(back.Exist);
        }

        /// <summary>
        /// A dispensing option as the services send it.
        /// </summary>
        [Fact]
        public void DispensingOption_IsSentWithItsPrescription()
        {
            var back = RoundTrip(new PharmacyDispensingOptionDataContract { PrescriptionId = 42 });

            Assert.Equal(42, back.PrescriptionId);
        }

        /// <summary>
        /// The claim transaction differences as the services send them.
        /// </summary>
        [Fact]
        public void ClaimTransactionDifferences_AreSentAsACollection()
        {
            var differences = new ClaimTransactionDifferenceDetailsDataContract(new[] { new ClaimTransactionDifferenceDetailDataContract { RxNumber = 12, TxNumber = 3 } });

            var back = RoundTrip(differences);

            Assert.Equal(12, back.Single().RxNumber);
            Assert.Equal(3, back.Single().TxNumber);
        }

        /// <summary>
        /// The claim transaction differences arrive with their allow-adjustment flag.
        /// </summary>
        [Fact]
        public void ClaimTransactionDifferences_AreSentWithTheirAllowAdjustment()
        {
            var differences = new ClaimTransactionDifferenceDetailsDataContract(new[] { new ClaimTransactionDifferenceDetailDataContract { RxNumber = 12 } }) { AllowAdjustment = true };

            var back = RoundTrip(differences);

            Assert.True(back.AllowAdjustment);
            Assert.Equal(12, back.Single().RxNumber);
        }

        /// <summary>
        /// The payment synchronization's request as the service sends it.
        /// </summary>
        [Fact]
        public void SynchronizePaymentRequest_ArrivesWithItsServiceAndTransaction()
        {
            var back = RoundTrip(new SynchronizePaymentRequestDataContract
            {
                PrescriptionService = new PrescriptionServiceDataContract(),
                PrescriptionServiceClaimTransaction = new PrescriptionServiceClaimTransactionDataContract()
            });

            Assert.NotNull(back.PrescriptionService);
            Assert.NotNull(back.PrescriptionServiceClaimTransaction);
        }

        /// <summary>
        /// The payment synchronization's response as the service sends it.
        /// </summary>
        [Fact]
        public void SynchronizePaymentResponse_ArrivesWithTheAcceptedReversal()
        {
            Assert.True(RoundTrip(new SynchronizePaymentResponseDataContract { ReversalAccepted = true }).ReversalAccepted);
        }

        /// <summary>
        /// The add-DUR-results request as the service receives it.
        /// </summary>
        [Fact]
        public void AddDurResultsRequest_ArrivesWithItsResults()
        {
            var request = new AddDurResultsRequestDataContract { DurResults = new[] { new PrescriptionServiceDurResultDataContract() } };

            var back = RoundTrip(request);

            Assert.Single(back.DurResults);
        }

        /// <summary>
        /// The price-request notification in a notification list as the workflow sends it.
        /// </summary>
        [Fact]
        public void AacPriceNotification_IsDeliveredInANotificationList()
        {
            var notifications = new WorkflowRaiseNotificationDataContractBase[] { new WorkflowRequestAACPriceNotificationDataContract { IsCompound = true } };

            var back = RoundTrip(notifications);

            Assert.True(Assert.IsType<WorkflowRequestAACPriceNotificationDataContract>(back.Single()).IsCompound);
        }
    }
}
