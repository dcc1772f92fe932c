// Stand-in for Prism 4 (Microsoft.Practices.Prism): IActiveAware, written from the callers.
using System;

namespace Microsoft.Practices.Prism
{
    /// <summary>
    /// An object that knows whether it is active (commands, views, view models).
    /// </summary>
    public interface IActiveAware
    {
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }
}
