using System;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Marks the end date of a range. It holds no rule of its own: the <see cref="StartDateAttribute"/>
    /// with the same GroupId reads this property and checks the order and the span.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class EndDateAttribute : ValidationAttribute
    {
        public EndDateAttribute()
        {
            GroupId = 1;
        }

        /// <summary>
        /// Pairs this end date with the start date of the same group.
        /// </summary>
        public int GroupId { get; set; }

        public override bool IsValid(object value)
        {
            return true;
        }
    }
}
