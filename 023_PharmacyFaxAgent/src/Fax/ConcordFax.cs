// The Concord internet fax provider, as FaxInternetWrapper calls it. Incoming faxes come from the
// provider's inbound web service through its service reference (InboundWSSoapClient on the
// ConcordFaxInbound URL): listed, read with their documents, then removed from the provider.
// For outgoing faxes the code holds no service contract, so this is a plain HTTP client written
// from its callers: each call posts its action, the account and its values as a form to the
// ConcordFax URL and reads a JSON answer ({"Success": true or false, "Message": ..., "Result": ...}).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using Infrastructure.DataContract.Communication.Common;
using Infrastructure.DataContract.Formatter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pharmacy.FaxAgent.ConcordFaxInboundServiceReference;
using Pharmacy.FaxAgent.Interface;

namespace Pharmacy.FaxAgent.Fax
{
    /// <summary>
    /// Sends faxes, reads their status and collects the received faxes of one Concord account.
    /// </summary>
    public class ConcordFax
    {
        /// <summary>
        /// The binding of the inbound web service in App.config; its address is the configured
        /// inbound URL.
        /// </summary>
        private const string InboundBindingName = "ConcordFaxInboundWSSoap";

        private readonly string _accessId;
        private readonly string _password;
        private readonly string _serverUrl;
        private readonly string _serverInUrl;

        public ConcordFax(string accessId, string password, string serverUrl, string serverInUrl)
        {
            _accessId = accessId;
            _password = password;
            _serverUrl = serverUrl;
            _serverInUrl = serverInUrl;
        }

        /// <summary>
        /// Sends the document to the fax number; returns the job id, or an empty string with the
        /// provider's message in result.
        /// </summary>
        public string SendFax(string faxNumber, byte[] fileContent, out string result)
        {
            var answer = Post("SendFax", new NameValueCollection
            {
                { "faxNumber", faxNumber },
                { "fileContent", Convert.ToBase64String(fileContent) }
            });

            if (!answer.Success)
            {
                result = answer.Message;
                return string.Empty;
            }

            result = answer.Result?.ToString();
            return result ?? string.Empty;
        }

        /// <summary>
        /// The status of each job asked (comma-separated), by job id; a status the agent does not
        /// know is Unknown.
        /// </summary>
        public Dictionary<string, FaxStatus> GetFaxStatus(List<string> jobIds)
        {
            var answer = Post("GetFaxStatus", new NameValueCollection
            {
                { "jobId", string.Join(",", jobIds) }
            });
            if (!answer.Success)
            {
                throw new Exception(string.Format("Concord GetFaxStatus failed: {0}", answer.Message));
            }

            return answer.Result.ToObject<Dictionary<string, string>>().ToDictionary(
                status => status.Key,
                status => Enum.TryParse(status.Value, true, out FaxStatus faxStatus) ? faxStatus : FaxStatus.Unknown);
        }

        /// <summary>
        /// The faxes waiting in the inbound box, each with its document in Base64, for the inbox.
        /// They are removed from the provider once read.
        /// </summary>
        public List<FaxInfo> GetInboundFaxes()
        {
            var incomingFaxes = new List<FaxInfo>();
            var authentication = new Authentication { UserID = _accessId, Password = _password };
            var client = new InboundWSSoapClient(new BasicHttpBinding(InboundBindingName), new EndpointAddress(_serverInUrl));

            try
            {
                var list = client.GetInboundItemList(authentication, new GetInboundItemListRequest());
                ThrowOnFailure("GetInboundItemList", list.Success, list.Messages);

                if (list.InboundItemIDs != null && list.InboundItemIDs.Any())
                {
                    var items = client.GetInboundItemsByIDEx(authentication, new GetInboundItemsByIDExRequest { InboundItemIDs = list.InboundItemIDs });
                    ThrowOnFailure("GetInboundItemsByIDEx", items.Success, items.Messages);

                    foreach (var item in items.InboundItems ?? new InboundItemEx[0])
                    {
                        incomingFaxes.Add(new FaxInfo
                        {
                            FaxId = item.ItemID,
                            FromName = PhoneNumberFormatter.GetFormattedPhoneNumber(item.CallerID, false),
                            Folder = SystemFolder.InboxFolderName,
                            Body = Convert.ToBase64String(item.Document?.FileData ?? new byte[0]),
                            SentDate = item.ReceivedDate
                        });
                    }

                    if (incomingFaxes.Any())
                    {
                        var removed = client.RemoveInboundItemsByID(authentication, new RemoveInboundItemsByIDRequest { InboundItemIDs = incomingFaxes.Select(f => f.FaxId).ToArray() });
                        ThrowOnFailure("RemoveInboundItemsByID", removed.Success, removed.Messages);
                    }
                }

                client.Close();
            }
            catch
            {
                client.Abort();
                throw;
            }

            return incomingFaxes;
        }

        private static void ThrowOnFailure(string operation, bool success, WSError[] messages)
        {
            if (!success)
            {
                var errors = string.Join("; ", (messages ?? new WSError[0]).Select(m => m.ErrorCode + " " + m.ErrorString));
                throw new Exception(string.Format("Concord {0} failed: {1}", operation, errors));
            }
        }

        private Answer Post(string action, NameValueCollection values)
        {
            var form = new NameValueCollection
            {
                { "action", action },
                { "accessId", _accessId },
                { "password", _password }
            };
            form.Add(values);

            using (var client = new WebClient())
            {
                var response = Encoding.UTF8.GetString(client.UploadValues(_serverUrl, "POST", form));
                return JsonConvert.DeserializeObject<Answer>(response);
            }
        }

        private class Answer
        {
            public bool Success { get; set; }

            public string Message { get; set; }

            public JToken Result { get; set; }
        }
    }
}
