/*
 * Attribute for methods with a single DeleteCascade flag, which stays false unless it is set where
 * the attribute is applied.
 */
namespace Infrastructure.DataContract.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public class DatabaseConstraintAttribute : System.Attribute
    {
        public bool DeleteCascade { get; set; }
    }
}
