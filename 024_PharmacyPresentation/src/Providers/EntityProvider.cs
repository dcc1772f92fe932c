/*
 * Keeps an in-memory map from UniqueId to data contract, so an entity stored once can be fetched
 * later by key and type. GetEntity returns null for an unknown key, or when the stored entity is
 * not of the requested type.
 */
using Infrastructure.DataContract.Interface;
using CommonServiceLocator;
using Unity;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Providers
{
    public class EntityProvider : IEntityProvider
    {
        #region Attributes

        private Dictionary<Guid, IDataContractBase> _entities;
        private IUnityContainer Container => ServiceLocator.Current.GetInstance<IUnityContainer>();

        #endregion

        #region Singleton

        public EntityProvider()
        {
            _entities = new Dictionary<Guid, IDataContractBase>();
        }

        #endregion Singleton

        #region Methods

        public T GetEntity<T>(Guid key) where T : class, IDataContractBase
        {
            if (_entities.ContainsKey(key))
            {
                return _entities[key] as T;
            }

            return null;
        }

        public void SetEntity<T>(T entity) where T : class, IDataContractBase
        {
            // If an entity with the same UniqueId is already stored, the new one is dropped and
            // the first one stays.
            if (_entities.ContainsKey(entity.UniqueId))
            {
                return;
            }

            _entities.Add(entity.UniqueId, entity);
        }

        #endregion Methods
    }
}
