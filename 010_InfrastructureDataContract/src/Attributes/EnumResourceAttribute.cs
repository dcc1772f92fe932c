using System;

namespace Infrastructure.DataContract.Attributes
{
    /// <summary>
    /// Attribute to reference the resource associated to an enum.
    /// It's mainly used for enum translation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false, Inherited = false)]
    public class EnumResourceAttribute : Attribute
    {
        /// <summary>
        /// Constructs a new EnumResourceAttribute
        /// </summary>
        /// <param name="resourceType">Resource type referencing the associated enum</param>
        public EnumResourceAttribute(Type resourceType)
        {
            // The type is required because translation looks values up through it; a null type
            // would only fail later, when the enum is translated.
            if (resourceType == null)
            {
                throw new ArgumentNullException(nameof(resourceType));
            }

            // The setter is internal, so code outside this assembly cannot repoint an enum to
            // another resource type.
            ResourceType = resourceType;
        }

        /// <summary>
        /// Gets the resource type referencing the associated enum
        /// </summary>
        public Type ResourceType { get; internal set; }
    }
}
