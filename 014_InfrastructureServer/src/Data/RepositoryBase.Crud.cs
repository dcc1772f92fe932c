/*
 * Provides generic create, read, update and delete operations over an Entity Framework
 * ObjectContext, mapping between entities and data contracts. Most operations first check that the
 * concrete repository implements the matching interface (ICreatable, IUpdatable, IDeletable,
 * IReadable, IReadableAll) and otherwise throw the exception built by NotImplementedService.
 * Incoming contracts become entities through InternalConvert, and the database work is passed to
 * CheckForDatabaseError together with a DatabaseOperation tag. Create, Update and Delete return
 * only Id and UniqueId through GenerateBaseDataContract. Updates read the stored entity by
 * UniqueId, copy values onto it, mark it Modified and save, while CreateMany and UpdateMany queue
 * all changes and call SaveChanges once.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using Infrastructure.Server.Common.Interfaces;
using Infrastructure.Server.Data.Interface;
using Infrastructure.Server.DataHelpers;

namespace Infrastructure.Server.Data
{
    /// <summary>
    /// The constraints let every method read Id and UniqueId from IIdentifierBaseEntity and use
    /// EntityObject state tracking on any entity.
    /// </summary>
    public abstract class RepositoryBase<TObjectContext, TEntity, TDataContract> :
        RepositoryCommonBase<TObjectContext, TEntity, TDataContract>
        where TObjectContext : ObjectContext, new()
        where TEntity : EntityObject, IIdentifierBaseEntity
        where TDataContract : class, IDataContractBase
    {
        #region "Private Fields"

        /// <summary>
        /// Built once in the constructor from the base class's CultureInfos; AssignValuesToUpdate
        /// uses it to copy localized strings and the deleted marker between entities.
        /// </summary>
        private readonly RepositoryHelper<TEntity> _repositoryHelper;
        private const string DateFromParameter = "DateFrom";
        private const string DateToParameter = "DateTo";

        #endregion

        #region "Public members"

        #region "Properties"

        protected internal long IdValue { get; set; }
        protected internal Guid UniqueIdValue { get; set; }

        /// <summary>
        /// EntityCollectionQuery is the source for Query(), ReadList and the date queries, while
        /// EntityCollection is the set that entities are added to, attached to, detached from and
        /// deleted from.
        /// </summary>
        protected abstract ObjectQuery<TEntity> EntityCollectionQuery { get; }
        protected abstract ObjectSet<TEntity> EntityCollection { get; }
        #endregion

        protected RepositoryBase(TObjectContext context)
            : base(context)
        {
            _repositoryHelper = new RepositoryHelper<TEntity>(CultureInfos);
        }

        #region OptionF + Repository Pattern + Business Model
        /// <summary>
        /// Override this method if you want to copy Entity properties from source to destination.
        /// </summary>
        /// <param name="source">Entity from OptionF</param>
        /// <param name="destination">Entity from Repository Context</param>
        /// <returns>It returns true if any property has changed</returns>
        protected virtual bool AssignEntityProperties(TEntity source, TEntity destination)
        {
            // The base version always throws, so Update and UpdateMany fail for a stored row
            // unless a subclass overrides it; its bool result is combined with the helper results
            // to decide whether the row is marked Modified.
            throw new NotImplementedException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "You must override 'AssignEntityProperties()' to use this service in class '{0}'", GetType().Name));
        }
        #endregion
        #region OptionF + Repository Pattern + Data Contract

        public virtual DataContractBase GenerateBaseDataContract(TEntity entity)
        {
            // A null entity yields null, which is how Update reports that no stored row matched.
            if (entity == null)
            {
                return null;
            }

            return new DataContractBase
            {
                Id = entity.Id,
                UniqueId = entity.UniqueId,
            };
        }

        #region Create
        protected RepositoryHelper<TEntity> RepositoryHelper
        {
            get { return _repositoryHelper; }
        }

        /// <summary>
        /// A repository opts into an operation by implementing the matching interface, and this
        /// type test is checked at run time on every call.
        /// </summary>
        protected bool RequiresCreateImplementation()
        {
            return this is ICreatable<TDataContract>;
        }

        /// <summary>
        /// Adds, saves, then detaches, so the context stops tracking the new entity; the result is
        /// the count SaveChanges reports.
        /// </summary>
        protected virtual int CreateEntity(TEntity entity)
        {
            EntityCollection.AddObject(entity);
            var result = Context.SaveChanges();
            EntityCollection.Detach(entity);
            return result;
        }

        public virtual DataContractBase Create(TDataContract dataContract)
        {
            if (!RequiresCreateImplementation())
            {
                throw NotImplementedService("Create", "ICreatable");
            }

            // ReSharper disable PossibleUnintendedReferenceComparison
            if (Guid.Empty == dataContract.UniqueId)
            {
                // The new Guid is written back into the caller's own data contract before
                // conversion, so the caller's object and the returned contract carry the same
                // UniqueId.
                dataContract.UniqueId = Guid.NewGuid();
            }
            // ReSharper restore PossibleUnintendedReferenceComparison

            var entity = InternalConvert(dataContract);

            // The int from CreateEntity is discarded; the identifiers returned below are read from
            // the entity after the save and detach.
            CheckForDatabaseError(CreateEntity, entity, DatabaseOperation.Insert);

            return GenerateBaseDataContract(entity);
        }
        #endregion
        #region Update
        protected bool RequiresUpdateImplementation()
        {
            return this is IUpdatable<TDataContract>;
        }

        private bool AssignValuesToUpdate(UpdateContext<TEntity, TDataContract> updateContext)
        {
            // The non-short-circuit | makes all three copy steps run; with || a true from the
            // localized strings would skip copying the deleted marker and the subclass properties.
            return RepositoryHelper.AssignLocalizedStringsFromEntityToEntity(updateContext.EntityFromDataContract,
                                                                             updateContext.EntityFromDatabase) |
                   RepositoryHelper.AssignDeletedPropertyFromEntityToEntity(updateContext.EntityFromDataContract,
                                                                             updateContext.EntityFromDatabase) |
                   AssignEntityProperties(updateContext.EntityFromDataContract, updateContext.EntityFromDatabase);
        }

        protected virtual int UpdateEntity(UpdateContext<TEntity, TDataContract> updateContext)
        {
            // When no stored row matches, nothing is saved and 0 is returned, and Update then
            // returns null.
            if (updateContext.EntityFromDatabase != null)
            {
                if (AssignValuesToUpdate(updateContext))
                {
                    // The entity is marked Modified only when a copy step reported a change;
                    // SaveChanges still runs in both cases.
                    AttachEntityToUpdate(Context, EntityCollection, updateContext.EntityFromDatabase,
                                         EntityState.Modified);
                }

                var result = Context.SaveChanges();

                RefreshContext();

                return result;
            }
            return 0;
        }

        /// <summary>
        /// Attaches a detached entity, copies its values onto the tracked entry with
        /// ApplyCurrentValues, then forces the given state; forcing Modified marks every property
        /// as changed, so all columns are written.
        /// </summary>
        protected static void AttachEntityToUpdate<T>(TObjectContext context, ObjectSet<T> entitiesTable, T destination,
                                                      EntityState state = EntityState.Modified)
            where T : EntityObject
        {
            if (destination.EntityState == EntityState.Detached)
            {
                entitiesTable.Attach(destination);
            }

            entitiesTable.ApplyCurrentValues(destination);

            context.ObjectStateManager
                .ChangeObjectState(destination, state);
        }

        /// <summary>
        /// Refuses the update when the stored row was modified after the data contract was read.
        /// Nothing is checked when no row is stored or either side carries no modification date.
        /// </summary>
        protected virtual void CheckConcurrentModification(TEntity entityFromDatabase, TDataContract dataContract)
        {
            // The check applies only when the entity has creation and modification fields, the
            // contract is a CdmDataContractBase, and the stored row has a modification date.
            var storedEntity = entityFromDatabase as ICreationModificationFieldsEntity;
            var cdmDataContract = dataContract as Infrastructure.DataContract.CDM.CdmDataContractBase;
            if (storedEntity == null || cdmDataContract == null || !storedEntity.ModificationDate.HasValue)
            {
                return;
            }

            // Example: stored 10:05 and contract 10:00 gives 10:05 > 10:00, so it throws; equal
            // dates pass, and a contract with no date against a dated row always throws.
            if (!cdmDataContract.ModificationDate.HasValue || storedEntity.ModificationDate.Value > cdmDataContract.ModificationDate.Value)
            {
                throw new Infrastructure.Common.Exception.ValidationJalsavanException(string.Format(CultureInfo.CurrentCulture, Resources.Global.ConcurrentModification, typeof(TDataContract).Name));
            }
        }

        public virtual DataContractBase Update(TDataContract dataContract)
        {
            if (!RequiresUpdateImplementation())
            {
                throw NotImplementedService("Update", "IUpdatable");
            }

            // The converted entity only carries the incoming values into the copy steps and is not
            // attached to the context here.
            TEntity entity = InternalConvert(dataContract);

            var updateContext = new UpdateContext<TEntity, TDataContract>
            {
                DataContract = dataContract,
                EntityFromDataContract = entity
            };

            // The lookup uses only the UniqueId of the converted entity; the Id is not consulted.
            updateContext.EntityFromDatabase = ReadEntity(updateContext.EntityFromDataContract);

            // Runs before any value is copied, so a rejected contract leaves the stored row and
            // the context unchanged.
            CheckConcurrentModification(updateContext.EntityFromDatabase, dataContract);

            CheckForDatabaseError(UpdateEntity, updateContext, DatabaseOperation.Update);

            return GenerateBaseDataContract(updateContext.EntityFromDatabase);
        }
        #endregion
        #region Delete
        protected bool RequiresDeleteImplementation()
        {
            return this is IDeletable<TDataContract>;
        }

        /// <summary>
        /// The strategy depends on the entity's interfaces: IDeletableCascade removes it and its
        /// dependents through DeleteCascade, IDeletable only stamps Deleted with the UTC time and
        /// keeps the row, and any other entity is removed with DeleteObject. A null entity is
        /// returned unchanged without touching the database.
        /// </summary>
        protected virtual TEntity DeleteEntity(TEntity entity)
        {
            if (entity != null)
            {
                if (entity is IDeletableCascade)
                {
                    EntityCollection.Attach(entity);

                    var delCascade = new DeleteCascade(null, Context);
                   
                    // The handler is hooked before Delete is called, so a subclass that overrides
                    // OnDeleteEntity can receive the events DeleteCascade raises.
                    delCascade.DeleteEntity += OnDeleteEntity;
                    delCascade.Delete(entity);

                    Context.SaveChanges();
                }
                else if (entity is IDeletable)
                {
                    var deletable = entity as IDeletable;
                    if (deletable != null)
                    {
                        deletable.Deleted = DateTime.UtcNow;
                        ((IDeletable)entity).Deleted = DateTime.UtcNow;

                        AttachEntityToUpdate(Context, EntityCollection, entity, EntityState.Modified);
                        Context.SaveChanges();
                    }
                }
                else
                {
                    // DeleteObject needs a tracked entity, so a detached one is attached to the
                    // context first.
                    if ((entity as EntityObject).EntityState == EntityState.Detached)
                    {
                        Context.Attach(entity);
                    }
                    EntityCollection.DeleteObject(entity);
                    Context.SaveChanges();
                }
            }

            return entity;
        }

        /// <summary>
        /// Empty by default; subclasses override it to react to DeleteCascade events.
        /// </summary>
        protected virtual void OnDeleteEntity(object sender, DeleteEntityEventArgs e)
        {
        }

        /// <summary>
        /// Delete uses this overload when the contract's UniqueId is empty; it returns null when no
        /// row has that Id.
        /// </summary>
        protected virtual TEntity DeleteEntity(long id)
        {
            if (!RequiresDeleteImplementation())
            {
                throw NotImplementedService("Delete", "IDeletable");
            }

            var entity = ReadEntity(id);
            return DeleteEntity(entity);
        }

        protected virtual TEntity DeleteEntity(Guid uniqueId)
        {
            if (!RequiresDeleteImplementation())
            {
                throw NotImplementedService("Delete", "IDeletable");
            }

            var entity = ReadEntity(uniqueId);
            return DeleteEntity(entity);
        }

        public virtual DataContractBase Delete(DataContractBase dataContractBase)
        {
            // UniqueId takes precedence: Id is used only when UniqueId is empty. Example: Id 7
            // with an empty UniqueId deletes by 7, while any non-empty UniqueId ignores the Id.
            var entity = dataContractBase.UniqueId != Guid.Empty
                                ? CheckForDatabaseError<Guid, TEntity>(DeleteEntity, dataContractBase.UniqueId, DatabaseOperation.Delete)
                                : CheckForDatabaseError<long, TEntity>(DeleteEntity, dataContractBase.Id, DatabaseOperation.Delete);

            // A null result means no row matched the given identifier.
            if (entity == null)
            {
                return null;
            }
            return GenerateBaseDataContract(entity);
        }
        #endregion
        #region Read Entity
        protected bool RequiresReadImplementation()
        {
            return this is IReadable<TDataContract>;
        }

        protected bool RequiresReadAllImplementation()
        {
            return this is IReadableAll<TDataContract>;
        }

        public virtual IEnumerable<TDataContract> ReadAll()
        {
            if (!RequiresReadAllImplementation())
            {
                throw NotImplementedService("ReadAll", "IReadableAll");
            }

            return InternalReadAll();
        }

        /// <summary>
        /// This is a lazy iterator: Query() runs only when enumeration starts, and each entity is
        /// converted as it is read. ReadAll is not an iterator, so its interface check still runs
        /// at call time.
        /// </summary>
        protected IEnumerable<TDataContract> InternalReadAll()
        {
            foreach (var item in Query())
            {
                yield return InternalConvert(item);
            }
        }


        /// <summary>
        /// Override to narrow every read. ReadEntity, ReadAll, Read and the delete lookups go
        /// through it, but ReadList and the date queries use EntityCollectionQuery directly.
        /// </summary>
        protected virtual IQueryable<TEntity> Query()
        {
            return EntityCollectionQuery;
        }

        protected virtual TEntity ReadEntity(TEntity entity)
        {
            return Query().FilterByUniqueId(entity.UniqueId).FirstOrDefault();
        }

        protected virtual TEntity ReadEntity(long id)
        {
            return Query().FilterById(id).FirstOrDefault();
        }

        protected TEntity ReadEntity(Guid uniqueId)
        {
            return Query().FilterByUniqueId(uniqueId).FirstOrDefault();
        }

        protected virtual TDataContract ReadById(long id)
        {
            return InternalConvert(ReadEntity(id));
        }

        protected virtual TDataContract ReadByUniqueId(Guid uniqueId)
        {
            return InternalConvert(ReadEntity(uniqueId));
        }

        public TDataContract Read(DataContractBase dataContractBase)
        {
            var dataContract = default(TDataContract);

            if (!RequiresReadImplementation())
            {
                throw NotImplementedService("Read", "IReadable");
            }

            // Zero or negative Ids are ignored; when neither identifier is usable the result stays
            // default (null).
            if (dataContractBase.Id > 0)
            {
                dataContract = ReadById(dataContractBase.Id);
            }

            // When both identifiers are set, both reads run and the UniqueId result replaces the
            // Id result, even if it is null.
            if (dataContractBase.UniqueId != Guid.Empty)
            {
                dataContract = ReadByUniqueId(dataContractBase.UniqueId);
            }

            return dataContract;
        }

        /// <summary>
        /// Reads the data contracts for the given uniqueIds, ignoring empty ones.
        /// </summary>
        public virtual IEnumerable<TDataContract> ReadList(IEnumerable<Guid> uniqueIds)
        {
            // Unlike the other operations, a repository without IReadableList gets an empty
            // sequence instead of an exception.
            IReadableList<TDataContract> readableList = this as IReadableList<TDataContract>;

            IEnumerable<TDataContract> dataContracts = new TDataContract[0];

            if (readableList != null)
            {
                uniqueIds = uniqueIds.Where(x => x != Guid.Empty);

                // The Where above always yields a lazy sequence, so ToList runs here and
                // materializes the ids once for Count and for the query parameter.
                var enumerable = uniqueIds as IList<Guid> ?? uniqueIds.ToList();

                // One id uses an equality filter and several use Contains, which becomes an IN
                // list; with no ids the empty array is kept. Duplicate ids still return each row
                // once, and ToArray pulls rows before Converter.Convert so the conversion runs in
                // memory.
                if (enumerable.Count == 1)
                {
                    dataContracts = EntityCollectionQuery
                        .Where(i => i.UniqueId == enumerable.FirstOrDefault())
                        .ToArray()
                        .Select(Converter.Convert)
                        .ToArray();
                }
                else if (enumerable.Count > 1)
                {
                    dataContracts = EntityCollectionQuery
                        .Where(i => enumerable.Contains(i.UniqueId))
                        .ToArray()
                        .Select(Converter.Convert)
                        .ToArray();
                }
            }

            return dataContracts;
        }
        #endregion
        #region Others
        /// <summary>
        /// Adds every entity and saves once for the whole batch. CheckForDatabaseError wraps only
        /// AddObject, not the save, and the entities are detached afterwards as in CreateEntity.
        /// </summary>
        protected int CreateMany(IEnumerable<TDataContract> dataContracts)
        {
            if (!RequiresCreateImplementation())
            {
                throw NotImplementedService("Create", "ICreatable");
            }


            var entitiesToDetach = new List<TEntity>();

            foreach (var dataContract in dataContracts)
            {
                // ReSharper disable PossibleUnintendedReferenceComparison
                if (dataContract.UniqueId == Guid.Empty)
                {
                    dataContract.UniqueId = Guid.NewGuid();
                }
                // ReSharper restore PossibleUnintendedReferenceComparison

                var entity = InternalConvert(dataContract);

                // The lambda ignores its parameter and uses the captured entity, which is the same
                // object that is passed in.
                CheckForDatabaseError((TEntity e) =>
                {
                    EntityCollection.AddObject(entity);
                    return true;
                }, entity, DatabaseOperation.Insert);

                entitiesToDetach.Add(entity);
            }

            var result = Context.SaveChanges();

            foreach (var localEntity in entitiesToDetach)
            {
                EntityCollection.Detach(localEntity);
            }

            return result;
        }

        /// <summary>
        /// Unlike UpdateEntity, this attaches the row as Modified even when no value changed and
        /// does not save; it always returns true.
        /// </summary>
        protected bool UpdateEntityNoCommit(UpdateContext<TEntity, TDataContract> updateContext)
        {
            if (updateContext.EntityFromDatabase != null)
            {
                AssignValuesToUpdate(updateContext);
                AttachEntityToUpdate(Context, EntityCollection, updateContext.EntityFromDatabase, EntityState.Modified);
            }
            return true;
        }

        protected int UpdateMany(IEnumerable<TDataContract> dataContracts)
        {
            if (!RequiresUpdateImplementation())
            {
                throw NotImplementedService("Update", "IUpdatable");
            }

            foreach (var dataContract in dataContracts)
            {
                var entity = InternalConvert(dataContract);

                var updateContext = new UpdateContext<TEntity, TDataContract>
                {
                    DataContract = dataContract,
                    EntityFromDataContract = entity
                };

                // Each contract triggers its own lookup query, and a contract with no stored row
                // is skipped. No concurrency check runs here, unlike Update.
                updateContext.EntityFromDatabase = ReadEntity(updateContext.EntityFromDataContract);

                CheckForDatabaseError(UpdateEntityNoCommit, updateContext, DatabaseOperation.Update);
            }

            // One SaveChanges covers every queued update, and the count it reports is returned
            // after the refresh.
            var result = Context.SaveChanges();

            RefreshContext();

            return result;
        }
        #endregion

        protected bool IsCreationModificationFieldsEntity()
        {
            // Creates a throwaway instance only to test for the interface, which requires TEntity
            // to have a public parameterless constructor.
            TEntity entity = (TEntity)Activator.CreateInstance(typeof(TEntity));
            return entity is ICreationModificationFieldsEntity;
        }

        protected virtual DataContractBase[] ReadCreationModificationUniqueIdsWithDateFromOnly(DateTime dateFrom)
        {
            // In this Entity SQL, 'it' is the query's alias, and a row matches when either its
            // creation or its modification date is on or after dateFrom.
            var query = EntityCollectionQuery
                .Where("it.CreationDate >= @DateFrom OR it.ModificationDate >= @DateFrom",
                       new ObjectParameter(DateFromParameter, dateFrom));

            return query.Select(i => new DataContractBase { UniqueId = i.UniqueId, Id = i.Id })
                        .ToArray();
        }

        protected virtual DataContractBase[] ReadCreationModificationUniqueIdsWithDateToOnly(DateTime dateTo)
        {
            // A row matches when either date is on or before dateTo, so a row created early but
            // modified later still matches.
            var query = EntityCollectionQuery
                .Where("it.CreationDate <= @DateTo OR it.ModificationDate <= @DateTo",
                       new ObjectParameter(DateToParameter, dateTo));

            return query.Select(i => new DataContractBase { UniqueId = i.UniqueId, Id = i.Id })
                        .ToArray();
        }

        protected virtual DataContractBase[] ReadCreationModificationUniqueIdsWithDateFromAndDateTo(DateTime dateFrom, DateTime dateTo)
        {
            // BETWEEN includes both ends. Example: from 1 March 00:00 to 31 March 00:00 matches a
            // row modified exactly at 31 March 00:00, but not one modified later that day.
            var query = EntityCollectionQuery
                .Where("it.CreationDate BETWEEN @DateFrom AND @DateTo OR it.ModificationDate BETWEEN @DateFrom AND @DateTo",
                        new ObjectParameter(DateFromParameter, dateFrom), new ObjectParameter(DateToParameter, dateTo));

            return query.Select(i => new DataContractBase { UniqueId = i.UniqueId, Id = i.Id })
                        .ToArray();
        }

        /// <summary>
        /// Returns an empty array when the entity lacks creation and modification fields or when
        /// both dates are null; otherwise the query is chosen by which bounds are given.
        /// </summary>
        public DataContractBase[] ReadCreationModificationUniqueIds(DateTime? dateFrom, DateTime? dateTo)
        {
            if (!IsCreationModificationFieldsEntity())
            {
                return new DataContractBase[] { };
            }

            if (dateFrom.HasValue && !dateTo.HasValue)
            {
                return ReadCreationModificationUniqueIdsWithDateFromOnly(dateFrom.Value);
            }

            if ((dateTo.HasValue) && !dateFrom.HasValue)
            {
                return ReadCreationModificationUniqueIdsWithDateToOnly(dateTo.Value);
            }

            if (dateTo.HasValue && dateFrom.HasValue)
            {
                return ReadCreationModificationUniqueIdsWithDateFromAndDateTo(dateFrom.Value, dateTo.Value);
            }

            return new DataContractBase[] { };
        }

        #endregion
        #region IObjectContextAssignable
        protected bool RequiresObjectContextAssignableImplementation()
        {
            return this is IObjectContextAssignable;
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Holds one update's three objects: the incoming contract, the entity converted from it, and
    /// the stored entity read by UniqueId that receives the copied values.
    /// </summary>
    public class UpdateContext<TEntity, TDataContract>
        where TEntity : EntityObject
        where TDataContract : IDataContractBase
    {
        public TEntity EntityFromDatabase { get; set; }
        public TDataContract DataContract { get; set; }
        public TEntity EntityFromDataContract { get; set; }
    }
}
