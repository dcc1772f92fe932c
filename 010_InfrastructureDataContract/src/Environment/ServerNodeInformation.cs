/*
 * Holds a server node's name, endpoint and status as plain settable properties, with no validation
 * or serialization attributes.
 */
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Environment
{
    public class ServerNodeInformation
    {
        public string ServerName
        {
            set;
            get;
        }

        public string ServerEndpoint
        {
            set;
            get;
        }

        public ServerStatus ServerStatus
        {
            set;
            get;
        }
    }
}
