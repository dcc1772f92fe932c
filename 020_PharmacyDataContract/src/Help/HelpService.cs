/*
 * WCF message contracts for a help service. One is a request body holding a list of GUIDs, one is
 * a response with one URL, and one is a response mapping GUIDs to URLs.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Pharmacy.DataContract.Help
{
    [MessageContract]
    public class HelpServiceMessageContract
    {
        [MessageBodyMember]
        public List<Guid> Uids;
    }

    [MessageContract]
    public class HelpServiceMessageContractResponse
    {
        [MessageBodyMember]
        public string Url { get; set; }
    }

    [MessageContract]
    public class HelpServiceAllUrlContractResponse
    {
        [MessageBodyMember]
        public Dictionary<Guid, string> Urls { get; set; }
    }
}
