using Newtonsoft.Json;

namespace Infrastructure.DataContract.Splunk
{
    public static class SplunkCollectorDataContractExtensions
    {
        /// <summary>
        /// Serializes SplunkCollectorDataContract to Json, or returns empty string if it's null
        /// </summary>
        public static string Serialize(this SplunkCollectorDataContract splunkCollectorDataContract)
        {
            if (splunkCollectorDataContract == null)
            {
                return string.Empty;
            }
            return JsonConvert.SerializeObject(splunkCollectorDataContract);
        }
    }
}
