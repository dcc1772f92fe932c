/*
 * Extension methods on a Prism region manager that attach views to named regions. A view is
 * attached either by its type or through a view factory resolved from the Unity container, which
 * chooses the view type when the region asks for content.
 */
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Resolution;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation
{
    public static class PresentationRegionManagerExtensions
    {
        public static IRegionManager RegisterViewWithRegion<TView>(this IRegionManager regionManager, string regionName)
        {
            // Forwards to Prism's type-based overload with typeof(TView), so callers need no
            // typeof expression.
            return RegionManagerExtensions.RegisterViewWithRegion(regionManager, regionName, typeof(TView));
        }

        public static IRegionManager RegisterViewWithViewFactory(this IRegionManager regionManager, IUnityContainer container, params ViewProperties[] viewProperties)
        {
            // With nothing to register, the region manager is returned unchanged and the container
            // is never queried.
            if (viewProperties == null || viewProperties.Length == 0) return regionManager;
            var viewFactory = container.Resolve<IViewFactory>();
            foreach (var viewProperty in viewProperties)
                viewFactory.RegisterView(false, viewProperty);
            // Every entry is registered in the factory, but only the first entry's region gets a
            // view here.
            return RegionManagerExtensions.RegisterViewWithRegion(regionManager, viewProperties[0].RegionName, () =>
            {
                // The lookup runs each time the region asks for content, so the factory's current
                // registration decides the view type. If the factory has no registration the
                // delegate returns null. If OverrideParameters is missing, the view is resolved
                // with no resolver overrides.
                var viewProperty = viewFactory.GetViewProperties(viewProperties[0].ViewIdentifierType);
                return viewProperty == null ? null : container.Resolve(viewProperty.ViewType, viewProperty.OverrideParameters == null ?
                                                                                                              new ResolverOverride[0] :
                                                                                                              viewProperty.OverrideParameters(null));
            });
        }
    }
}
