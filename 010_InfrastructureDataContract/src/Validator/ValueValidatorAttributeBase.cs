using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Infrastructure.DataContract.Validator
{
    public abstract class ValueValidatorAttributeBase : ValueValidatorAttribute
    {
        /// <summary>
        /// Gives each attribute instance its own TypeId, so several validators of one type on a
        /// property are kept apart and not merged as duplicates.
        /// </summary>
        private readonly Guid _typeId = Guid.NewGuid();

        protected ValueValidatorAttributeBase()
        {
        }

        protected ValueValidatorAttributeBase(string ruleset)
        {
            base.Ruleset = ruleset;
        }

        /// <summary>
        /// The base TypeId is the attribute's type; overriding it is what keeps repeated validator
        /// attributes on one property.
        /// </summary>
        public override object TypeId
        {
            get { return _typeId; }
        }

        /// <summary>
        /// Name of the static string property of <see cref="ErrorMessageResourceType"/> that holds
        /// the message template; it stands for MessageTemplateResourceName.
        /// </summary>
        public string ErrorMessageResourceName
        {
            get { return MessageTemplateResourceName; }
            set { MessageTemplateResourceName = value; }
        }

        /// <summary>
        /// Resource class of the message template; it stands for MessageTemplateResourceType.
        /// </summary>
        public Type ErrorMessageResourceType
        {
            get { return MessageTemplateResourceType; }
            set { MessageTemplateResourceType = value; }
        }
    }
}
