/*
 * Combines the view-model contracts for identity, dirty tracking, validation errors and Prism
 * navigation, and adds an active flag, Guid and cache key identifiers, an Initialize step, an
 * Ended event and a HasErrors flag.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;

namespace Infrastructure.WPF.ViewModelService
{
    public interface IViewModel : IEventSourceIdentifier, IDirtyFlagAware, IValidationErrorAware, INavigationAware, IValidationNotyfierAware
    {
        bool Active { get; set; }
        Guid KeyIdentifier { get; set; }
        string CacheKeyIdentifier { get; set; }
        void Initialize();

        event EventHandler Ended;

        bool HasErrors { get; }
    }
}
