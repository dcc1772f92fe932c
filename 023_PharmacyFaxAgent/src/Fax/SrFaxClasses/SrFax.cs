using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Pharmacy.FaxAgent.Fax.SrFaxClasses
{
    /// <summary>
    /// The SrFax web service: each call posts its action, the account and the parameters as a
    /// form to the configured URL, and reads the JSON answer ({"Status": "Success" or "Failed",
    /// "Result": ...}).
    /// </summary>
    public class SrFax
    {
        private const string SuccessStatus = "Success";

        private readonly string _accessId;
        private readonly string _accessPassword;
        private readonly string _url;

        public SrFax(string accessId, string accessPassword, string url)
        {
            _accessId = accessId;
            _accessPassword = accessPassword;
            _url = url;
        }

        /// <summary>
        /// Queues a fax; returns its FaxDetailsID, or an empty string with the provider's message
        /// in result.
        /// </summary>
        public string Queue_Fax(Dictionary<string, string> parameters, out string result)
        {
            var answer = Post("Queue_Fax", parameters);
            result = answer.Result?.ToString();
            return answer.IsSuccess ? result : string.Empty;
        }

        /// <summary>
        /// The sent status text of one fax ("In Progress", "Sent", "Failed"...).
        /// </summary>
        public string Get_FaxStatus(Dictionary<string, string> parameters)
        {
            return GetResult("Get_FaxStatus", parameters).ToObject<FaxStatus>().SentStatus;
        }

        /// <summary>
        /// For each fax asked (pipe-separated sFaxDetailsID), whether it is finished (sent or
        /// failed), by FaxDetailsID.
        /// </summary>
        public Dictionary<string, bool> Get_MultiFaxStatus(Dictionary<string, string> parameters)
        {
            return GetResult("Get_MultiFaxStatus", parameters)
                .ToObject<List<FaxStatus>>()
                .ToDictionary(
                    status => SrFaxHelper.ExtractFaxDetailsIDFromFileName(status.FileName),
                    status => status.SentStatus == "Sent" || status.SentStatus == "Failed");
        }

        public List<InboxFax> Get_Fax_Inbox(Dictionary<string, string> parameters)
        {
            return GetResult("Get_Fax_Inbox", parameters).ToObject<List<InboxFax>>();
        }

        /// <summary>
        /// The fax file, in Base64.
        /// </summary>
        public string Retrieve_Fax(Dictionary<string, string> parameters)
        {
            return GetResult("Retrieve_Fax", parameters).ToString();
        }

        private JToken GetResult(string action, Dictionary<string, string> parameters)
        {
            var answer = Post(action, parameters);
            if (!answer.IsSuccess)
            {
                throw new Exception(string.Format("SrFax {0} failed: {1}", action, answer.Result));
            }

            return answer.Result;
        }

        private Answer Post(string action, Dictionary<string, string> parameters)
        {
            var form = new NameValueCollection
            {
                { "action", action },
                { "access_id", _accessId },
                { "access_pwd", _accessPassword }
            };
            foreach (var parameter in parameters)
            {
                form.Add(parameter.Key, parameter.Value);
            }

            using (var client = new WebClient())
            {
                var response = Encoding.UTF8.GetString(client.UploadValues(_url, "POST", form));
                return JsonConvert.DeserializeObject<Answer>(response);
            }
        }

        private class Answer
        {
            public string Status { get; set; }

            public JToken Result { get; set; }

            public bool IsSuccess => string.Equals(Status, SuccessStatus, StringComparison.OrdinalIgnoreCase);
        }
    }
}
