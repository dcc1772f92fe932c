// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation.Validators),
// written from the callers in this project.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>How a range bound is checked.</summary>
    public enum RangeBoundaryType
    {
        /// <summary>The bound is not checked.</summary>
        Ignore,
        /// <summary>The bound itself is in the range.</summary>
        Inclusive,
        /// <summary>The bound itself is out of the range.</summary>
        Exclusive
    }
}
