using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows;

namespace Infrastructure.WPF.AttachedCommands
{
    /// <summary>
    /// Turns any void event into a call: the generated handler packs the event arguments into an
    /// object array and passes it, followed by methodInvoker, to methodToInvoke.
    /// </summary>
    public static class EventHandlerGenerator
    {
        public static Delegate CreateDelegate(Type eventHandlerType, MethodInfo methodToInvoke, object methodInvoker)
        {
            MethodInfo eventHandlerMethodInfo = eventHandlerType.GetMethod("Invoke");
            // Only void handlers are supported because the generated body returns no value.
            if (eventHandlerMethodInfo.ReturnParameter.ParameterType != typeof(void))
            {
                throw new ApplicationException("Delegate has a return type. This only supprts event handlers that are void");
            }

            ParameterInfo[] parameterInfos = eventHandlerMethodInfo.GetParameters();
            // Slot 0 takes the invoker's type, followed by the event's own parameter types, for
            // example {invoker, object, EventArgs} for EventHandler.
            Type[] dynamicMethodSignatureParameters = new Type[parameterInfos.Length + 1];

            // Create the first parameter as the invoker type
            dynamicMethodSignatureParameters[0] = methodInvoker.GetType();
            for (int i = 0; i < parameterInfos.Length; i++)
            {
                // Transfer the event handler parameter type, to our invoke method parameter types
                dynamicMethodSignatureParameters[i + 1] = parameterInfos[i].ParameterType;
            }

            DynamicMethod wrapper = new DynamicMethod("", null, dynamicMethodSignatureParameters, typeof(EventHandlerGenerator));

            ILGenerator il = wrapper.GetILGenerator();

            // Array index i holds argument i, so index 0 stays null; EventHandler yields {null,
            // sender, e}.
            LocalBuilder locObjectArray = il.DeclareLocal(typeof(object[]));

            // Create an array with a length of event handler parameters plus 1
            il.Emit(OpCodes.Ldc_I4, parameterInfos.Length + 1);
            il.Emit(OpCodes.Newarr, typeof(object));
            il.Emit(OpCodes.Stloc, locObjectArray);

            // Add each parameter to the array of objects
            // Initialize with 1 instead of 0 because we are skipping the first parameter
            for (int i = 1; i < parameterInfos.Length + 1; i++)
            {
                il.Emit(OpCodes.Ldloc, locObjectArray);
                il.Emit(OpCodes.Ldc_I4, i);
                il.Emit(OpCodes.Ldarg, i);
                il.Emit(OpCodes.Stelem_Ref);
            }

            // The array is pushed before the invoker, so methodToInvoke takes them in that order
            // and must return a value, which is popped.
            il.Emit(OpCodes.Ldloc, locObjectArray);

            // The first parameter is the method invoker
            il.Emit(OpCodes.Ldarg_0);

            // Call the method to invoke
            il.EmitCall(OpCodes.Call, methodToInvoke, null);

            // Returning void, so pop the last object added off the stack
            il.Emit(OpCodes.Pop);

            il.Emit(OpCodes.Ret);

            // Binds methodInvoker as the first argument so the delegate matches eventHandlerType.
            return wrapper.CreateDelegate(eventHandlerType, methodInvoker);
        }
    }
}
