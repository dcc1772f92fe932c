// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation.Validators),
// written from the callers in this project: validators that can be negated.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// A validator whose check can be negated; its default message follows <see cref="Negated"/>.
    /// </summary>
    public abstract class ValueValidator : Validator
    {
        protected ValueValidator(string messageTemplate, string tag, bool negated)
            : base(messageTemplate, tag)
        {
            Negated = negated;
        }

        public bool Negated { get; private set; }

        protected override string DefaultMessageTemplate
        {
            get { return Negated ? DefaultNegatedMessageTemplate : DefaultNonNegatedMessageTemplate; }
        }

        protected abstract string DefaultNonNegatedMessageTemplate { get; }

        protected abstract string DefaultNegatedMessageTemplate { get; }
    }

    /// <summary>
    /// A typed validator whose check can be negated; its default message follows <see cref="Negated"/>.
    /// </summary>
    public abstract class ValueValidator<T> : Validator<T>
    {
        protected ValueValidator(string messageTemplate, string tag, bool negated)
            : base(messageTemplate, tag)
        {
            Negated = negated;
        }

        public bool Negated { get; private set; }

        protected override string DefaultMessageTemplate
        {
            get { return Negated ? DefaultNegatedMessageTemplate : DefaultNonNegatedMessageTemplate; }
        }

        protected abstract string DefaultNonNegatedMessageTemplate { get; }

        protected abstract string DefaultNegatedMessageTemplate { get; }
    }
}
