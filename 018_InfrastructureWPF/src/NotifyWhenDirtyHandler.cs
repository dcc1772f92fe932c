/*
 * Intercepts property setters through Unity's call-handler pipeline. Before the real setter runs,
 * it asks the target to flag that property dirty if the incoming value differs from the current
 * one. Invoke first checks that the call is a setter with one argument. It then compares the old
 * and new values by reflection, and only after that passes control to the next handler. The target
 * must implement IDirtyFlagAware once a change is found.
 */
using System;
using System.Collections;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Infrastructure.WPF
{
    public class NotifyWhenDirtyHandler : ICallHandler
    {
        public int Order{ get; set; }

        public const string CompilerSetterMethodPrefix = "set_";

        public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            ValidateInput(input.MethodBase.Name, input.Arguments);

            // This runs before getNext, so the getter still returns the old value.
            HandleDirtyFlag(input.Target, input.MethodBase.Name, input.Arguments[0]);

            return getNext().Invoke(input, getNext);
        }

        private static string ExtractPropertyName(string methodName)
        {
            // For example, set_Name gives Name.
            return methodName.Substring(CompilerSetterMethodPrefix.Length);
        }

        protected void ValidateInput(string methodName, IList arguments)
        {
            if (!methodName.StartsWith(CompilerSetterMethodPrefix))
                throw new InvalidOperationException("NotifyWhenDirtyHandler only support setter methods.");

            if (arguments.Count != 1)
                throw new InvalidOperationException(
                    String.Format("Invalid number of arguments '{0}' for property setter method '{1}'.", arguments.Count, ExtractPropertyName(methodName)));
        }

        protected void HandleDirtyFlag(object target, string methodName, object newValue)
        {
            var property = ExtractPropertyName(methodName);

            if (!ValueHasChanged(target, property, newValue))
                return;

            var dirtyFlagAwareTarget = target as IDirtyFlagAware;
            if (!(target is IDirtyFlagAware))
                throw new InvalidOperationException("The base class must inherit from BaseViewModel");
            
            dirtyFlagAwareTarget.HandleDirtyFlag(property);
        }

        protected bool ValueHasChanged(object target, string propertyName, object newValue)
        {
            // Reads the current value through the public getter; if no such property exists,
            // GetProperty returns null and this line throws NullReferenceException.
            object oldValue = target.GetType().GetProperty(propertyName).GetValue(target, null);

            // A null old value counts as a change only when the new value is not null; otherwise
            // the old value's Equals decides.
            if (oldValue != null)
                return !oldValue.Equals(newValue);

            return newValue != null;
        }
    }
}
