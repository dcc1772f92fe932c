using System;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// <see cref="NullStringRangeAttribute"/> with bounds beyond the range of an int.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class NullStringLongRangeAttribute : NullStringRangeAttribute
    {
        public NullStringLongRangeAttribute(long minimum, long maximum)
            : base(minimum, maximum)
        {
        }
    }
}
