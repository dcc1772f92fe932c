/*
 * Builds, at run time, a delegate of any void event-handler type. The delegate packs the event's
 * arguments into an object array and calls a chosen method with that array and a fixed invoker
 * object.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;


namespace Pharmacy.Presentation.Module.Communications.UI.Behaviors.CommandBehavior
{
    public static class EventHandlerGenerator
    {
        public static Delegate CreateDelegate(Type eventHandlerType, MethodInfo methodToInvoke, object methodInvoker)
        {
            MethodInfo m = eventHandlerType.GetMethod("Invoke");
            if (m.ReturnParameter.ParameterType != typeof(void))
            {
                throw new ApplicationException("Delegate has a return type. This only supprts event handlers that are void");
            }

            ParameterInfo[] parameters = m.GetParameters();
            // Slot 0 is for the invoker, which is bound as the dynamic method's first argument.
            // For EventHandler the types are [invoker type, object, EventArgs].
            Type[] parameterTypes = new Type[parameters.Length + 1];

            parameterTypes[0] = methodInvoker.GetType();
            for (int i = 0; i < parameters.Length; i++)
            {
                parameterTypes[i + 1] = parameters[i].ParameterType;
            }

            DynamicMethod handler = new DynamicMethod("", null, parameterTypes, typeof(EventHandlerGenerator));
            ILGenerator ilgen = handler.GetILGenerator();
            var locals = ilgen.DeclareLocal(typeof(object[]));
            // The array has one slot per event argument plus one; for EventHandler its length is
            // 3.
            ilgen.Emit(OpCodes.Ldc_I4, parameters.Length + 1);
            ilgen.Emit(OpCodes.Newarr, typeof(object));
            ilgen.Emit(OpCodes.Stloc, locals);
            // Slots 1 to n receive the event arguments, and slot 0 stays null.
            for (int i = 1; i < parameters.Length + 1; i++)
            {
                ilgen.Emit(OpCodes.Ldloc, locals);
                ilgen.Emit(OpCodes.Ldc_I4, i);
                ilgen.Emit(OpCodes.Ldarg, i);
                ilgen.Emit(OpCodes.Stelem_Ref);
            }

            // The stack holds the array and then the invoker when methodToInvoke is called.
            ilgen.Emit(OpCodes.Ldloc, locals);
            ilgen.Emit(OpCodes.Ldarg_0);
            ilgen.EmitCall(OpCodes.Call, methodToInvoke, null);
            // Pop discards the value that methodToInvoke returns, so the handler returns void.
            ilgen.Emit(OpCodes.Pop);
            ilgen.Emit(OpCodes.Ret);
            // Binding methodInvoker as the first argument leaves a signature that matches the
            // event handler type.
            return handler.CreateDelegate(eventHandlerType, methodInvoker);
        }
    }
}
