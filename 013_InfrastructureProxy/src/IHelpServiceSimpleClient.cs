using Pharmacy.DataContract.Help;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client for the service
    /// </summary>
    /// <remarks>
    /// CodeSmart template version 1.0.5
    /// </remarks>
    public interface IHelpServiceSimpleClient
    {
        /// <summary>
        /// Gets all help urls.
        /// </summary>
        /// <param name="request">The request.</param>
        HelpServiceAllUrlContractResponse GetAllHelpUrls(HelpServiceMessageContract request);

        /// <summary>
        /// Gets the help URL.
        /// </summary>
        /// <param name="request">The request.</param>
        HelpServiceMessageContractResponse GetHelpUrl(HelpServiceMessageContract request);
    }
}
