namespace Pharmacy.Presentation.ViewModelService.Persistence
{
    #region using
    using Infrastructure.WPF.ViewModelService.Event;
    using Pharmacy.DataContract.Common;
    #endregion using

    /// <summary>
    /// Defines an interface for the service that performs persistence operation on data contract.
    /// </summary>
    public interface IPersistenceService : IEventSourceIdentifier
    {
        #region Methods

        /// <summary>
        /// Gets a list of displayed output indexed by container item.
        /// </summary>
        /// <param name="compositeCollection">The dirty flag composite collection.</param>
        void GetDirtyFlagCollection(DirtyFlagCollectionDataContract compositeCollection);
        #endregion Methods
    }

    /// <summary>
    /// Defines an interface for the service that performs persistence operation on data contract.
    /// </summary>
    /// <typeparam name="TDataContract">The type of the data contract.</typeparam>
    public interface IPersistenceService<TDataContract> : IPersistenceService where TDataContract : class
    {
        #region Methods

        /// <summary>
        /// Assigns data contract to the grid view item.
        /// </summary>
        /// <param name="dataContract">The data contract to assign.</param>
        void AssignDataContext(ref TDataContract dataContract);
        #endregion Methods
    }
}
