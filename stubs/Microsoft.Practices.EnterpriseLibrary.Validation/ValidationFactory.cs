// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation),
// written from the callers in this project: builds a type's validator from the validator
// attributes on the type and on its public properties and fields.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using DataAnnotations = System.ComponentModel.DataAnnotations;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Makes the validator of a type for a rule set ("" is the default one): the validator
    /// attributes of that rule set on the type and on each public property and field, combined per
    /// member as its <see cref="ValidatorCompositionAttribute"/> says, skipped on null where the
    /// member has <see cref="IgnoreNullsAttribute"/>. DataAnnotations validation attributes count
    /// in the default rule set. Validators are built once per type, rule set and UI culture.
    /// </summary>
    public static class ValidationFactory
    {
        private static readonly ConcurrentDictionary<Tuple<Type, string, string>, Validator> Validators =
            new ConcurrentDictionary<Tuple<Type, string, string>, Validator>();

        public static Validator<T> CreateValidator<T>()
        {
            return CreateValidator<T>(string.Empty);
        }

        public static Validator<T> CreateValidator<T>(string ruleset)
        {
            return new GenericValidatorWrapper<T>(CreateValidator(typeof(T), ruleset));
        }

        public static Validator CreateValidator(Type targetType, string ruleset)
        {
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }

            // Message templates read from resources follow the UI culture, so each culture has its own.
            return Validators.GetOrAdd(Tuple.Create(targetType, ruleset ?? string.Empty, CultureInfo.CurrentUICulture.Name),
                k => new TypeValidator(k.Item1, k.Item2));
        }

        #region Building

        private sealed class MemberValidator
        {
            public MemberInfo Member;
            public Validator Validator;
            public bool IgnoreNulls;
        }

        /// <summary>Validates an object member by member, then as a whole.</summary>
        private sealed class TypeValidator : Validator
        {
            private readonly Type _targetType;
            private readonly string _ruleset;
            private List<MemberValidator> _memberValidators;
            private List<Validator> _typeValidators;

            public TypeValidator(Type targetType, string ruleset)
                : base(null, null)
            {
                _targetType = targetType;
                _ruleset = ruleset;
            }

            protected override string DefaultMessageTemplate
            {
                get { return "The object to validate is null."; }
            }

            public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
            {
                // Built on first use, so types that refer to each other are not built in a loop.
                if (_memberValidators == null)
                {
                    Build();
                }

                if (objectToValidate == null)
                {
                    // Nothing can be checked on a null object that has checks.
                    if (_memberValidators.Count > 0 || _typeValidators.Count > 0)
                    {
                        LogValidationResult(validationResults, MessageTemplate, currentTarget, key);
                    }

                    return;
                }

                foreach (var memberValidator in _memberValidators)
                {
                    var value = GetValue(memberValidator.Member, objectToValidate);
                    if (value == null && memberValidator.IgnoreNulls)
                    {
                        continue;
                    }

                    memberValidator.Validator.DoValidate(value, objectToValidate, memberValidator.Member.Name, validationResults);
                }

                foreach (var typeValidator in _typeValidators)
                {
                    typeValidator.DoValidate(objectToValidate, objectToValidate, null, validationResults);
                }
            }

            private static object GetValue(MemberInfo member, object target)
            {
                var property = member as PropertyInfo;
                return property != null ? property.GetValue(target, null) : ((FieldInfo)member).GetValue(target);
            }

            private void Build()
            {
                var memberValidators = new List<MemberValidator>();
                var members = _targetType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null)
                    .Cast<MemberInfo>()
                    .Concat(_targetType.GetFields(BindingFlags.Public | BindingFlags.Instance));
                foreach (var member in members)
                {
                    var memberType = member is PropertyInfo ? ((PropertyInfo)member).PropertyType : ((FieldInfo)member).FieldType;
                    var validators = CreateValidators(member, memberType, member.Name);
                    if (validators.Count == 0)
                    {
                        continue;
                    }

                    var ignoreNulls = member.IsDefined(typeof(IgnoreNullsAttribute), true);
                    memberValidators.Add(new MemberValidator
                    {
                        Member = member,
                        Validator = Combine(member, validators),
                        IgnoreNulls = ignoreNulls
                    });
                }

                _typeValidators = CreateValidators(_targetType, _targetType, null);
                _memberValidators = memberValidators;
            }

            private List<Validator> CreateValidators(MemberInfo member, Type valueType, string memberName)
            {
                var validators = member.GetCustomAttributes(typeof(ValidatorAttribute), true).Cast<ValidatorAttribute>()
                    .Where(a => a.Ruleset == _ruleset)
                    .Select(a => a.CreateValidator(valueType))
                    .ToList();
                if (_ruleset.Length == 0)
                {
                    validators.AddRange(member.GetCustomAttributes(typeof(DataAnnotations.ValidationAttribute), true)
                        .Cast<DataAnnotations.ValidationAttribute>()
                        .Select(a => (Validator)new DataAnnotationsValidator(a, memberName)));
                }

                return validators;
            }

            private Validator Combine(MemberInfo member, List<Validator> validators)
            {
                var composition = member.GetCustomAttributes(typeof(ValidatorCompositionAttribute), true).Cast<ValidatorCompositionAttribute>()
                    .FirstOrDefault();
                if (composition != null && composition.CompositionType == CompositionType.Or)
                {
                    return new OrCompositeValidator(validators.ToArray());
                }

                return validators.Count == 1 ? validators[0] : new AndCompositeValidator(validators.ToArray());
            }
        }

        /// <summary>Runs a DataAnnotations attribute as a validator.</summary>
        private sealed class DataAnnotationsValidator : Validator
        {
            private readonly DataAnnotations.ValidationAttribute _attribute;
            private readonly string _memberName;

            public DataAnnotationsValidator(DataAnnotations.ValidationAttribute attribute, string memberName)
                : base(null, null)
            {
                _attribute = attribute;
                _memberName = memberName;
            }

            protected override string DefaultMessageTemplate
            {
                get { return null; }
            }

            public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
            {
                var context = new DataAnnotations.ValidationContext(currentTarget ?? objectToValidate ?? new object(), null, null);
                if (_memberName != null)
                {
                    context.MemberName = _memberName;
                    context.DisplayName = _memberName;
                }

                var result = _attribute.GetValidationResult(objectToValidate, context);
                if (result != DataAnnotations.ValidationResult.Success)
                {
                    LogValidationResult(validationResults, result.ErrorMessage, currentTarget, key);
                }
            }
        }

        /// <summary>Gives a type's validator the typed form that callers of the generic factory use.</summary>
        private sealed class GenericValidatorWrapper<T> : Validator<T>
        {
            private readonly Validator _inner;

            public GenericValidatorWrapper(Validator inner)
                : base(null, null)
            {
                _inner = inner;
            }

            protected override string DefaultMessageTemplate
            {
                get { return null; }
            }

            public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
            {
                _inner.DoValidate(objectToValidate, currentTarget, key, validationResults);
            }

            protected override void DoValidate(T objectToValidate, object currentTarget, string key, ValidationResults validationResults)
            {
                _inner.DoValidate(objectToValidate, currentTarget, key, validationResults);
            }
        }

        #endregion
    }
}
