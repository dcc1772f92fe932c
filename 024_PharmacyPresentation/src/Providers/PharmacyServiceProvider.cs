/*
 * Bundles the proxy, view model, view and entity providers behind one object, filled by
 * constructor injection and read through get-only public properties. A separate static slot holds
 * one IPharmacyServiceProvider, set through SetInstance. The constructor does not fill that slot,
 * so GetInstance returns null until SetInstance has run, and later calls to SetInstance replace
 * it.
 */
namespace Pharmacy.Presentation.Providers
{
    public class PharmacyServiceProvider : IPharmacyServiceProvider
    {
        #region Singleton

        private static IPharmacyServiceProvider _pharmacyServiceProvider;

        #endregion Singleton

        public PharmacyServiceProvider(IProxyProvider proxyProvider,
                                       IViewModelProvider viewModelProvider,
                                       IViewProvider viewProvider,
                                       IEntityProvider entityProvider)
        {
            ProxyProvider = proxyProvider;
            ViewModelProvider = viewModelProvider;
            ViewProvider = viewProvider;
            EntityProvider = entityProvider;
        }

        public static void SetInstance(IPharmacyServiceProvider pharmacyServiceProvider)
        {
            _pharmacyServiceProvider = pharmacyServiceProvider;
        }

        public static IPharmacyServiceProvider GetInstance()
        {
            return _pharmacyServiceProvider;
        }

        public IProxyProvider ProxyProvider { get; private set; }

        public IViewModelProvider ViewModelProvider { get; private set; }

        public IViewProvider ViewProvider { get; private set; }

        public IEntityProvider EntityProvider { get; private set; }
    }
}
