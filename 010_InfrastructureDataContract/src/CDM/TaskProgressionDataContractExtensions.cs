/*
 * Decides whether a task progression has passed its expiration date.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Infrastructure.DataContract.CDM
{
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped in one file for simplicity")]
    public static class TaskProgressionDataContractExtensions
    {
        public static bool IsExpired(this TaskProgressionDataContract taskProgression)
        {
            if (taskProgression == null)
            {
                return false;
            }

            if (taskProgression.ExpirationDate.HasValue)
            {
                // A date strictly earlier than DateTime.UtcNow counts as expired; DateTime
                // comparison ignores Kind, so ExpirationDate is treated as UTC. A null input or a
                // missing date gives false.
                return taskProgression.ExpirationDate.Value < DateTime.UtcNow;
            }

            return false;
        }
    }
}
