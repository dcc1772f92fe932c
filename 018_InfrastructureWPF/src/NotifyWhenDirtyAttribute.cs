/*
 * Unity interception attribute for methods that gives a new NotifyWhenDirtyHandler each time it is
 * applied, putting that handler into the marked method's call pipeline.
 */
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Infrastructure.WPF
{
    [System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = false)]
    public class NotifyWhenDirtyAttribute : HandlerAttribute
    {
        public override ICallHandler CreateHandler(global::Unity.IUnityContainer container)
        {
            return new NotifyWhenDirtyHandler();
        }
    }
}
