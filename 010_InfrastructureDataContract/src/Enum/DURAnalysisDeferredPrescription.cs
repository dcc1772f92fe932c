/*
 * Sets whether DUR analysis covers deferred prescriptions, or leaves it to their display
 * relevance.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.DURAnalysisDeferredPrescription))]
    public enum DURAnalysisDeferredPrescription
    {
        BasedOnDisplayRelevance = 0,
        /// <summary>
        /// Implicitly 1, and Exclude follows as 2.
        /// </summary>
        Include,
        Exclude
    }
}
