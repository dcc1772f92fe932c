/*
 * Caches one view model for each pair of entity key and view model type, using a string cache key
 * built from both. GetViewModel returns the cached instance, or resolves a new one from the Unity
 * container, stamps its key identifiers, initializes it and stores it. The entry is removed when
 * the view model raises Ended. On a cache hit for a patient detail composite view model, it also
 * writes the key identifiers of that view model, its children and its workflow proxies to a data
 * consistency log.
 */
using Infrastructure.WPF.ViewModelService;
using CommonServiceLocator;
using Unity;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Concurrent;
using Pharmacy.Presentation.Container.Interface.Patient;
using Infrastructure.Common.Log;

namespace Pharmacy.Presentation.Providers
{
    public class ViewModelProvider : IViewModelProvider
    {
        #region Attributes

        /// <summary>
        /// Keyed by the string from GetViewModelCacheKey; GetViewModel adds to it and
        /// ViewModelEnded removes from it.
        /// </summary>
        private ConcurrentDictionary<string, IViewModel> _viewModels;
        private IUnityContainer Container => ServiceLocator.Current.GetInstance<IUnityContainer>();

        #endregion

        #region Singleton

        public ViewModelProvider()
        {
            _viewModels = new ConcurrentDictionary<string, IViewModel>();
        }

        #endregion Singleton

        #region Methods

        /// <summary>
        /// Static, so every ViewModelProvider instance writes through the same log writer.
        /// </summary>
        private static readonly DataConsistencyLogWriter _log = new DataConsistencyLogWriter("ViewModelProvider");
        public IViewModel GetViewModel(ViewProperties viewProperties, Guid key)
        {
            // An empty Guid never reaches the cache or the container; the caller gets null.
            if (key == Guid.Empty)
            {
                return null;
            }

            // The cache key is the Guid's default hyphenated text followed directly by the type's
            // full name, with no separator. The key is built before the null check on the type, so
            // a null type yields the Guid text alone.
            var cacheKey = GetViewModelCacheKey(viewProperties.ModelViewType, key);

            if (_viewModels.ContainsKey(cacheKey))
            {
                var viewModel = _viewModels[cacheKey];

                // Logging runs only on cache hits. The as-cast turns any other view model type
                // into null, which the dump method skips.
                DumpVmKeyIdentierToFile(viewModel as IPatientDetailCompositeViewModel);

                return viewModel;
            }

            if (viewProperties.ModelViewType != null)
            {
                // Resolve builds a fresh instance each time, and Initialize runs after both
                // identifiers are set but before the instance is offered to the cache.
                var viewModel = Container.Resolve(viewProperties.ModelViewType) as IViewModel;
                viewModel.KeyIdentifier = key;
                viewModel.CacheKeyIdentifier = cacheKey;
               
                viewModel.Initialize();

                // Only the instance that wins the add subscribes to Ended. An instance that lost
                // to a concurrent call is neither cached nor tracked.
                if (_viewModels.TryAdd(cacheKey, viewModel))
                {
                    viewModel.Ended += ViewModelEnded;
                }

                // Reading back from the cache rather than returning the local variable gives every
                // racing caller the same stored instance.
                return _viewModels[cacheKey];
            }

            // Reached on a cache miss when the view properties carry no view model type.
            return null;
        }
     
        void DumpVmKeyIdentierToFile(IPatientDetailCompositeViewModel viewModel)
        {
            if (viewModel == null) return;

            // Two empty writes separate each dump from the previous entries in the log.
            _log.Write("");
            _log.Write("");

            // {0,50} and {1,50} right-align each value in a 50-character column.
            _log.Write(string.Format("VM Parent :{0,50}  KeyIdentifier : {1,50}", viewModel.GetType().Name, viewModel.KeyIdentifier));
         
            foreach (var childvm in viewModel.ViewModelChildsKeyIdentifiers())
            {
                _log.Write(string.Format("VM Child :{0,50}  KeyIdentifier : {1,50}", childvm.Item1, childvm.Item2));
            }

            var cons = viewModel.ConsultPatientWorkflowProxy as Infrastructure.Workflow.Client.Proxy.Patient.ConsultPatientWorkflowProxy;
            // Consistent is true when the proxy's KeyIdentifier equals the view model's
            // KeyIdentifier.
            _log.Write(string.Format("Proxy     : {0,50}  KeyIdentifier : {1,50}     Consistent : {2,50}", cons.GetType().Name, cons.KeyIdentifier, cons.KeyIdentifier == viewModel.KeyIdentifier));

            var create = viewModel.CreatePatientWorkflowProxy;
            // The create-patient proxy line is written only when that proxy is present.
            if (create != null)
                _log.Write(string.Format("Proxy     : {0,50}  KeyIdentifier : {1,50}     Consistent : {2,50}", create.GetType().Name, create.KeyIdentifier, create.KeyIdentifier == viewModel.KeyIdentifier));
        }
        /// <summary>
        /// Handles the <see cref="E:ViewModelEnded" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ViewModelEnded(object sender, EventArgs e)
        {
            // CacheKeyIdentifier was set when the view model was created, so this finds the entry
            // it was stored under; TryRemove returns false if the entry is already gone.
            var cacheKey = (sender as IViewModel).CacheKeyIdentifier;

            IViewModel removed = null;
            _viewModels.TryRemove(cacheKey, out removed);
        }
        private string GetViewModelCacheKey(Type modelViewType, Guid key)
        {
            // With a null type the suffix is empty, so the key is just the Guid text.
            var type = modelViewType != null ? modelViewType.FullName : string.Empty;
            return key.ToString() + type;
        }

        #endregion Methods
    }
}
