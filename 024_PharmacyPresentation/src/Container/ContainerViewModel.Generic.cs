/*
 * Gives container view models a typed binding object; the constructor fills CurrentBinding with a
 * new instance, while Binding, OriginalBinding and CurrentBinding stay separate properties that
 * are each set on their own.
 */
namespace Pharmacy.Presentation.Container
{
    using System;

    public abstract class ContainerViewModel<TBindingType> : ContainerViewModel where TBindingType : class, new()
    {
        protected ContainerViewModel(string name)
            : base(name)
        {
            this.InitializeBinding();
        }

        protected virtual TBindingType OriginalBinding { get; set; }

        protected TBindingType CurrentBinding { get; set; }

        protected void InitializeBinding()
        {
            this.CurrentBinding = new TBindingType();
        }

        public virtual TBindingType Binding { get; set; }

        /// <summary>
        /// Returns default(T), such as null or 0, without calling f whenever Binding is null.
        /// </summary>
        protected T GetValue<T>(System.Func<T> f)
        {
            if (this.Binding == null)
            {
                return default(T);
            }

            return f();
        }
    }
}
