using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha
{
    /// <summary>
    /// A section of a CPhA message: its public field members, in declaration order, lie back to back in the message.
    /// </summary>
    public abstract class Cpha
    {
        /// <summary>
        /// Reads the section from the start of the message; an empty message leaves the fields unset.
        /// </summary>
        protected Cpha(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                FillSection(ref message);
            }
        }

        /// <summary>
        /// Reads the section from the start of the message and leaves in it what follows the section.
        /// </summary>
        protected Cpha(ref string message)
        {
            FillSection(ref message);
        }

        /// <summary>
        /// Reads the section's fields from the message.
        /// </summary>
        public void FillStructure(string message)
        {
            FillSection(ref message);
        }

        /// <summary>
        /// Reads each field in turn from the message and removes its text from the message.
        /// </summary>
        protected virtual void FillSection(ref string message)
        {
            foreach (var field in GetCphaFields())
            {
                var length = Math.Min(field.Value.Length, message.Length);
                field.Value.SetValue(message.Substring(0, length));
                message = message.Substring(length);
            }
        }

        /// <summary>
        /// The width of the section's fixed fields.
        /// </summary>
        public int MessageLength()
        {
            return GetCphaFields().Sum(field => field.Value.Length);
        }

        /// <summary>
        /// The section's text in the message.
        /// </summary>
        public string ToMessage()
        {
            return string.Concat(GetCphaFields().Select(field => field.Value.ToMessage()));
        }

        /// <summary>
        /// Each field's name with its text in the message.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> GetFields()
        {
            return GetCphaFields().Select(field => new KeyValuePair<string, string>(field.Key, field.Value.ToMessage()));
        }

        /// <summary>
        /// One "Name: text" line per field.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            foreach (var field in GetFields())
            {
                builder.Append(field.Key).Append(": ").Append(field.Value).Append(Environment.NewLine);
            }
            return builder.ToString();
        }

        private IEnumerable<KeyValuePair<string, CphaField>> GetCphaFields()
        {
            return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(field => typeof(CphaField).IsAssignableFrom(field.FieldType))
                .OrderBy(field => field.MetadataToken)
                .Select(field => new KeyValuePair<string, CphaField>(field.Name, (CphaField)field.GetValue(this)));
        }
    }
}
