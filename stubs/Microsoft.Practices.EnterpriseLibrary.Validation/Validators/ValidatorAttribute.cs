// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation.Validators),
// written from the callers in this project: attributes that put a validator on a property.
using System;
using System.Reflection;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Puts a validator on a property, field or type, for one rule set ("" is the default one).
    /// The message template comes from <see cref="MessageTemplate"/>, or from the static string
    /// property <see cref="MessageTemplateResourceName"/> of <see cref="MessageTemplateResourceType"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Parameter,
        AllowMultiple = true, Inherited = false)]
    public abstract class ValidatorAttribute : Attribute
    {
        private string _ruleset = string.Empty;

        public string Ruleset
        {
            get { return _ruleset; }
            set { _ruleset = value ?? string.Empty; }
        }

        public string MessageTemplate { get; set; }

        public string MessageTemplateResourceName { get; set; }

        public Type MessageTemplateResourceType { get; set; }

        public string Tag { get; set; }

        /// <summary>Builds the validator for a value of <paramref name="targetType"/>.</summary>
        protected abstract Validator DoCreateValidator(Type targetType);

        /// <summary>
        /// Builds the validator and gives it the attribute's message template and tag, where set.
        /// </summary>
        public Validator CreateValidator(Type targetType)
        {
            var validator = DoCreateValidator(targetType);
            var messageTemplate = GetMessageTemplate();
            if (messageTemplate != null)
            {
                validator.MessageTemplate = messageTemplate;
            }

            if (!string.IsNullOrEmpty(Tag))
            {
                validator.Tag = Tag;
            }

            return validator;
        }

        /// <summary>
        /// The template set as text, else the one read from the resource type, else null.
        /// </summary>
        protected string GetMessageTemplate()
        {
            if (!string.IsNullOrEmpty(MessageTemplate))
            {
                return MessageTemplate;
            }

            if (MessageTemplateResourceType != null && !string.IsNullOrEmpty(MessageTemplateResourceName))
            {
                var property = MessageTemplateResourceType.GetProperty(MessageTemplateResourceName,
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (property == null || property.PropertyType != typeof(string))
                {
                    throw new InvalidOperationException(string.Format("The resource type {0} has no string resource named {1}.",
                        MessageTemplateResourceType.FullName, MessageTemplateResourceName));
                }

                return (string)property.GetValue(null, null);
            }

            return null;
        }
    }

    /// <summary>
    /// A validator attribute whose check can be negated.
    /// </summary>
    public abstract class ValueValidatorAttribute : ValidatorAttribute
    {
        public bool Negated { get; set; }
    }
}
