/*
 * Holds the repository an entity works against. The constructor throws on null, so Repository
 * starts non-null, though derived classes may override it.
 */
using System;
using Infrastructure.Server.Data.Interface;

namespace Infrastructure.Server.Entity
{
	public class EntityBase<TRepository>
		where TRepository : class, IRepository
	{
		private readonly TRepository _repository;

		public EntityBase(TRepository repository)
		{
			if (repository == null)
				throw new ArgumentNullException(nameof(repository));

			_repository = repository;
		}

		protected virtual TRepository Repository
		{
			get { return _repository; }
		}
	}
}
