using System;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Marks the upper value of a pair. It holds no rule of its own: the <see cref="LowerValueAttribute"/>
    /// of the same GroupId compares the two values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class UpperValueAttribute : ValidationAttribute
    {
        public UpperValueAttribute()
        {
            GroupId = 1;
        }

        public int GroupId { get; set; }

        public override bool IsValid(object value)
        {
            return true;
        }
    }
}
