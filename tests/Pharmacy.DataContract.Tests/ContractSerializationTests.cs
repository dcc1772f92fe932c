using System.IO;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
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
    }
}
