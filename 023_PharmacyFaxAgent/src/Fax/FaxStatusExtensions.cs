/*
 * Translates FaxStatus into the shared CommunicationFaxStatus contract, one case per member.
 * Success becomes Sent, Pending, Failed and Canceled keep their names, and Unknown or any value
 * outside the enum falls to Unknow.
 */
using Infrastructure.DataContract.Enum;

namespace Pharmacy.FaxAgent.Fax
{
    public static class FaxStatusExtensions
    {
        public static CommunicationFaxStatus ConvertToCommunicationFaxStatus(this FaxStatus faxStatus)
        {
            switch (faxStatus)
            {
                case FaxStatus.Pending:
                    return CommunicationFaxStatus.Pending;
                case FaxStatus.Success:
                    return CommunicationFaxStatus.Sent;
                case FaxStatus.Failed:
                    return CommunicationFaxStatus.Failed;
                case FaxStatus.Canceled:
                    return CommunicationFaxStatus.Canceled;
                default:
                    return CommunicationFaxStatus.Unknow;
            }
        }
    }
}
