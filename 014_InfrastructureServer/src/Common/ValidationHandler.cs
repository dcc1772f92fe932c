using System.Linq;
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity;

namespace Infrastructure.Server.Common
{
    /// <summary>
    /// Writes the broken rules of a validation to the application log, under a trace id.
    /// </summary>
    public class ValidationHandler
    {
        /// <summary>
        /// Logs one trace per result and returns how many were logged (0 for none or null).
        /// </summary>
        public int LogValidation(ValidationResults results, string traceId)
        {
            if (results == null || !results.Any())
            {
                return 0;
            }

            var logger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
            var count = 0;
            foreach (var result in results)
            {
                logger.LogTrace(string.Format("{0}\t{1}\t{2}", traceId, result.Key, result.Message), ErrorCode.ComponentBaseException);
                count++;
            }

            return count;
        }
    }
}
