/*
 * Stamps audit fields on one tracked entity according to its Entity Framework state. An added
 * entity gets the current UTC time and user as its creator, and its modification fields are
 * cleared; a modified entity gets them as its modifier. The non-nullable interface is checked
 * first and the nullable one only as a fallback, and entities in other states are untouched.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;

namespace Infrastructure.Server.DataHelpers
{
    public static class CreationModificationFieldsEntityHelper
    {
        public static void Assign(ObjectStateEntry objectStateEntry, IUserContext userContext)
        {
            if (objectStateEntry.State == EntityState.Added)
            {
                if (objectStateEntry.Entity is ICreationModificationFieldsEntity entity)
                {
                    entity.CreationDate = DateTime.UtcNow;
                    // Without a user context, the creation user keeps whatever value the entity
                    // already had; only the date is forced.
                    if (userContext != null)
                    {
                        entity.CreationUserUniqueId = userContext.UserUid;
                    }

                    // Clearing these makes a new row start with no modification record, even if
                    // the caller filled them in.
                    entity.ModificationDate = null;
                    entity.ModificationUserUniqueId = null;
                }
                else
                {
                    // Reached only when the entity lacks the non-nullable interface, so an entity
                    // that implements both is stamped once.
                    if (objectStateEntry.Entity is ICreationModificationNullableFieldsEntity nullableEntity)
                    {
                        nullableEntity.CreationDate = DateTime.UtcNow;
                        if (userContext != null)
                        {
                            nullableEntity.CreationUserUniqueId = userContext.UserUid;
                        }

                        nullableEntity.ModificationDate = null;
                        nullableEntity.ModificationUserUniqueId = null;
                    }
                }
            }
            else if (objectStateEntry.State == EntityState.Modified)
            {
                // Creation fields are not touched here, so the original creator and creation date
                // survive updates.
                if (objectStateEntry.Entity is ICreationModificationFieldsEntity entity)
                {
                    entity.ModificationDate = DateTime.UtcNow;
                    if (userContext != null)
                    {
                        entity.ModificationUserUniqueId = userContext.UserUid;
                    }
                }
                else
                {
                    if (objectStateEntry.Entity is ICreationModificationNullableFieldsEntity nullableEntity)
                    {
                        nullableEntity.ModificationDate = DateTime.UtcNow;
                        if (userContext != null)
                        {
                            nullableEntity.ModificationUserUniqueId = userContext.UserUid;
                        }
                    }
                }
            }
        }
    }
}
