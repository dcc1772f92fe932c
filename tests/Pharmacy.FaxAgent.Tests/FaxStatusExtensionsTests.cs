using Infrastructure.DataContract.Enum;
using Pharmacy.FaxAgent.Fax;
using Xunit;

namespace Pharmacy.FaxAgent.Tests
{
    /// <summary>
    /// The back end's job status as the server's fax status; an unknown status stays Unknown,
    /// which the fax-out job ignores.
    /// </summary>
    public class FaxStatusExtensionsTests
    {
        [Theory]
        [InlineData(FaxStatus.Pending, CommunicationFaxStatus.Pending)]
        [InlineData(FaxStatus.Success, CommunicationFaxStatus.Sent)]
        [InlineData(FaxStatus.Failed, CommunicationFaxStatus.Failed)]
        [InlineData(FaxStatus.Canceled, CommunicationFaxStatus.Canceled)]
        [InlineData(FaxStatus.Unknown, CommunicationFaxStatus.Unknow)]
        public void ConvertToCommunicationFaxStatus_MapsEachJobStatus(FaxStatus faxStatus, CommunicationFaxStatus expected)
        {
            Assert.Equal(expected, faxStatus.ConvertToCommunicationFaxStatus());
        }
    }
}
