using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Internationalization
{
    /// <summary>
    /// The WS-I18N message header: the caller's culture name and its time zone (serialized
    /// TimeZoneInfo).
    /// </summary>
    [DataContract(Namespace = "http://www.w3.org/2005/09/ws-i18n")]
    public class I18nDataContract
    {
        [DataMember]
        public string Locale { get; set; }

        [DataMember]
        public string TimeZone { get; set; }
    }
}
