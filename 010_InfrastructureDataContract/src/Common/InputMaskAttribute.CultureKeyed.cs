using System;

namespace Infrastructure.DataContract.Common
{
    /// <summary>
    /// Make a property has a date time.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class InputMaskAttribute : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inputMask">inputMask</param>
        public InputMaskAttribute(string inputMask)
        {
            InputMask = inputMask;
            // A null culture marks this mask as the general mask. The attribute allows several
            // masks on one member, and the others carry a culture key.
            Culture = null;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inputMask">inputMask</param>
        public InputMaskAttribute(object culture, string inputMask)
        {
            InputMask = inputMask;
            // Any object is accepted and stored as its ToString text, so a Guid and its string
            // form produce the same key. A null culture behaves like the single-argument
            // constructor.
            Culture = culture != null ? culture.ToString() : null;
        }

        /// <summary>
        /// The input mask
        /// </summary>
        public string InputMask { get; set; }

        /// <summary>
        /// The culture name
        /// </summary>
        public string Culture { get; set; }
    }
}
