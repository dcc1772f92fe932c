/*
 * Declares the abstract create, read, update and delete operations for an entity bound to a
 * repository and a typed data contract. Create and Update take the typed contract, Read returns
 * it, and the other results are DataContractBase.
 */
using Infrastructure.DataContract;
using Infrastructure.Server.Data.Interface;

namespace Infrastructure.Server.Entity
{
	public abstract class EntityBase<TRepository, TDataContract> : EntityBase<TRepository>
		where TRepository : class, IRepository
		where TDataContract : class
	{
		protected EntityBase(TRepository repository)
			: base(repository)
		{
		}

		public abstract DataContractBase Create(TDataContract dataContract);

		public abstract TDataContract Read(DataContractBase dataContractBase);

		public abstract DataContractBase Update(TDataContract dataContract);

		public abstract DataContractBase Delete(DataContractBase dataContractBase);
	}
}
