using System;

namespace Infrastructure.Interface
{
    public class BindingAttribute : Attribute
    {
        /// <summary>
        /// Each member names one transport size profile; the chosen member's name is exposed
        /// through BufferLength.
        /// </summary>
        public enum BindingType
        {
            CyvivexServiceBinding,
            CyvivexServiceBindingLongFields,
            CyvivexServiceBindingExtremeFields,
            CyvivexServiceBindingStreaming
        }

        public enum BindingMode
        {
            CustomBinding,
            BasicHttpBinding
        }

        private readonly BindingType _bindingType;
        private readonly BindingMode _bindingMode;

        /// <summary>
        /// Both properties return enum member names, not numbers, so renaming a member changes the
        /// strings that readers of this attribute receive. BufferMode holds the BindingMode name,
        /// for example "CustomBinding".
        /// </summary>
        public string BufferMode => _bindingMode.ToString();
        /// <summary>
        /// Holds the BindingType name, for example "CyvivexServiceBindingLongFields", even though
        /// the property is called BufferLength.
        /// </summary>
        public string BufferLength => _bindingType.ToString();

        /// <summary>
        /// With no arguments the attribute means CyvivexServiceBinding over CustomBinding, the same
        /// as the one-argument form below.
        /// </summary>
        public BindingAttribute() : this(BindingType.CyvivexServiceBinding)
        {
        }

        /// <summary>
        /// The mode falls back to CustomBinding whenever only a size profile is given.
        /// </summary>
        public BindingAttribute(BindingType bindingType) : this(bindingType, BindingMode.CustomBinding)
        {
        }

        public BindingAttribute(BindingType bindingType, BindingMode bindingMode)
        {
            _bindingType = bindingType;
            _bindingMode = bindingMode;
        }
    }
}
