namespace Pharmacy.Dispensing.SynMed.Builders
{
    /// <summary>
    /// Builds a SynMed batch in the legacy format.
    /// </summary>
    public interface ISynMedLegacyRequestBuilder : ISynMedRequestBuilderBase
    {
    }
}
