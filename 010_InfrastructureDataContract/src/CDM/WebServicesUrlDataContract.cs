namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Not marked as a data contract, so it carries no DataMember attributes.
    /// </summary>
    public class WebServicesUrlDataContract
    {
        /// <summary>
        /// Contains url for banner.
        /// </summary>
        public string Banner { get; set; }

        /// <summary>
        /// Contains default url.
        /// </summary>
        public string Url { get; set; }
    }
}
