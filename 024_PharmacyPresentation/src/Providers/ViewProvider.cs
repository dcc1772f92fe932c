/*
 * Prepares navigation to a view. GetViewProperties asks the view factory for the view's properties
 * and throws when there are none. It then adds three entries to the caller's parameter collection,
 * draws a fresh Guid as the parameter key, and builds a navigation URI from the view type's name
 * and that key. The active-view entry is true unless the region's current journal entry already
 * points to the same view name.
 */
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Linq;

namespace Pharmacy.Presentation.Providers
{
    public class ViewProvider : IViewProvider
    {
        #region Constants

        /// <summary>
        /// These three keys name the entries that GetViewUri adds to the caller's parameter
        /// collection.
        /// </summary>
        public const string ViewportManagerActiveView = "ViewPortManager_ActiveView";
        public const string ViewportManagerViewProperties = "ViewPortManager_ViewProperties";
        public const string ViewPortManagerEntityIdentifier = "ViewPortManager_EntityIdentifier";
        /// <summary>
        /// The query parameter name that carries the parameter key in built URIs.
        /// </summary>
        private const string NavigationParameter = "Parameter";

        #endregion Constants

        #region Dependencies

        private readonly IRegionManager _regionManager;
        private readonly IViewFactory _viewFactory;

        public ViewProvider(IRegionManager regionManager, IViewFactory viewFactory)
        {
            _regionManager = regionManager;
            _viewFactory = viewFactory;
        }

        #endregion Dependencies

        #region Methods

        private static string BuildUriQuery(ViewProperties viewProperties, Guid paramKey)
        {
            var uriQuery = new UriQuery();
            // The key is rendered in its default hyphenated Guid text.
            uriQuery.Add(NavigationParameter, paramKey.ToString());

            // The path uses the type's short Name, not its full name, so view types with the same
            // name in different namespaces get the same path.
            var uri = new Uri(viewProperties.ViewType.Name, UriKind.RelativeOrAbsolute);

            // For a view type named PatientView, UriQuery adds its leading question mark, giving
            // PatientView?Parameter=<key>.
            return $"{uri}{uriQuery}";
        }


        #region New Queries

        public ViewProperties GetViewProperties(ViewportViews viewIdentifier, ViewParameterCollection parameterCollection, Guid identifier)
        {
            var viewProperties = _viewFactory.GetViewProperties(viewIdentifier);

            // An identifier the factory does not know raises NullReferenceException naming that
            // identifier, before the parameter collection is touched.
            if (viewProperties == null)
            {
                throw new NullReferenceException($"Unable to open {viewIdentifier}");
            }

            // GetViewUri writes ParamKey and Uri onto the same object that is returned here.
            GetViewUri(viewProperties, parameterCollection, identifier);

            return viewProperties;
        }

        private void GetViewUri(ViewProperties viewProperties, ViewParameterCollection parameterCollection, Guid identifier)
        {
            // A region name that is not registered gives a null region, and so a null last URI.
            var lastUri = GetLastViewUri(_regionManager.Regions.ContainsRegionWithName(viewProperties.RegionName) ?
                                         _regionManager.Regions[viewProperties.RegionName] : null);

            // The collection must be non-null here. The entry is true when the region has no
            // current entry or shows a different view name, and false when navigating again to the
            // view already shown.
            parameterCollection.Add(ViewportManagerActiveView, lastUri == null || !lastUri.Equals(viewProperties.ViewType.Name));
            parameterCollection.Add(ViewportManagerViewProperties, viewProperties);
            parameterCollection.Add(ViewPortManagerEntityIdentifier, identifier);

            // Each call returns a new Guid, which this class does not store; it only reaches the
            // caller through ParamKey and Uri.
            var paramKey = PresistParameterCollection(parameterCollection);

            viewProperties.ParamKey = paramKey;
            viewProperties.Uri = BuildUriQuery(viewProperties, paramKey);
        }

        private static string GetLastViewUri(IRegion region)
        {
            if (region == null)
            {
                return null;
            }

            // A region with no current journal entry gives null through the conditional access.
            var uri = region.NavigationService.Journal.CurrentEntry?.Uri;

            if (uri == null)
            {
                return null;
            }

            // Keeps the text before the first '?', so PatientView?Parameter=abc yields
            // PatientView. Because of RemoveEmptyEntries, a URI that begins with '?' yields its
            // query text instead.
            var lastUri = uri.OriginalString.Split(new[] { '?' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
            return lastUri;
        }

        private Guid PresistParameterCollection(ViewParameterCollection parameterCollection)
        {
            // A null collection keeps Guid.Empty; any non-null collection, even an empty one, gets
            // a fresh random Guid.
            var paramKey = Guid.Empty;
            if (parameterCollection != null)
            {
                paramKey = Guid.NewGuid();
            }

            return paramKey;
        }

        #endregion New Queries

        #endregion Methods
    }
}
