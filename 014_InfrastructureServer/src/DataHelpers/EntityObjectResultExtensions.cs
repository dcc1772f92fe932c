/*
 * Limits a stored-procedure result to at most count rows, and treats a null, zero or negative
 * count as no limit. Also defines the attribute that tells DataContractComparer which comparison
 * types read a property.
 */
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;

namespace Infrastructure.Server.DataHelpers
{
    public static class EntityObjectResultExtensions
    {
        public static IEnumerable<T> TakeSafe<T>(this ObjectResult<T> storedProcedureResultSet, int? count)
        {
            IEnumerable<T> originalStoredProcedureResultSet = storedProcedureResultSet;
            if (count.HasValue && count > 0)
            {
                originalStoredProcedureResultSet = storedProcedureResultSet.Take(count.Value);
            }

            return originalStoredProcedureResultSet;
        }
    }

    /// <summary>
    /// Its Type is tested with HasFlag against the comparer's type, so one property serves every
    /// comparison type whose bits its value contains.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class DataContractComparerTypeSupportedAttribute : System.Attribute
    {
        public readonly DataContractComparerType Type;
        public DataContractComparerTypeSupportedAttribute(DataContractComparerType type)
        {
            Type = type;
        }
    }
}
