namespace Pharmacy.DataContract.Common
{
    /// <summary>
    /// Utilisé pour mapper les résultats provenant du service ServiceCodeToPriceCodeMapper pour les CNT
    /// </summary>
    public class ServiceCodeToPriceCodeMapperResult
    {
        public bool PublishCode { get; set; }

        public string Code { get; set; }
    }
}
