namespace Pharmacy.Presentation.Providers
{
    /// <summary>
    /// IPharmacyServiceProvider interface
    /// </summary>
    public interface IPharmacyServiceProvider
    {
        /// <summary>
        /// An IEntityProvider
        /// </summary>
        IEntityProvider EntityProvider { get; }

        /// <summary>
        /// An IProxyProvider
        /// </summary>
        IProxyProvider ProxyProvider { get; }

        /// <summary>
        /// An IViewModelProvider
        /// </summary>
        IViewModelProvider ViewModelProvider { get; }

        /// <summary>
        /// An IViewProvider
        /// </summary>
        IViewProvider ViewProvider { get; }
        
    }
}
