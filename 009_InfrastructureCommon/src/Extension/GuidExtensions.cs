using System;

namespace Infrastructure.Common.Extension
{
    /// <summary>
    /// Extensions of Guid values.
    /// </summary>
    public static class GuidExtensions
    {
        /// <summary>
        /// Whether the value is null or Guid.Empty.
        /// </summary>
        public static bool IsNullOrEmpty(this Guid? value)
        {
            return !value.HasValue || value.Value == Guid.Empty;
        }
    }
}
