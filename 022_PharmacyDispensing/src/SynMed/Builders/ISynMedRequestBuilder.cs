namespace Pharmacy.Dispensing.SynMed.Builders
{
    /// <summary>
    /// Builds a SynMed batch in the current format.
    /// </summary>
    public interface ISynMedRequestBuilder : ISynMedRequestBuilderBase
    {
    }
}
