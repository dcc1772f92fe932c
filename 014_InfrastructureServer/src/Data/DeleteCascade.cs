/*
 * Soft-deletes an entity and its dependents by stamping a Deleted date rather than removing rows.
 * Delete stamps the root, but only if it implements IDeletableCascade and has no Deleted value
 * yet, and raises DeleteEntity. It then calls the entity's methods marked with
 * DatabaseConstraintAttribute. Related rows returned by non-cascade methods block the delete with
 * a ValidationJalsavanException. Rows returned by cascade methods are stamped and walked
 * recursively in the same way. Every stamp in one run uses the single DeleteDateTime fixed by the
 * constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Attributes;
using Infrastructure.Server.Data.Interface;
using Infrastructure.Server.Resources;
using Microsoft.Practices.ObjectBuilder2;

namespace Infrastructure.Server.Data
{
    public class DeleteCascade : IDeleteCascade
    {
        public DeleteCascade(DateTime? deletedDateTime, ObjectContext context)
        {
            // A null date means the UTC time at construction, so every entity in the walk shares
            // one timestamp.
            DeleteDateTime = deletedDateTime == null ? DateTime.UtcNow : deletedDateTime.Value;
            Context = context;
        }

        public event DeleteEntityEventHandler DeleteEntity;

        private DateTime DeleteDateTime { get; set; }
        private ObjectContext Context { get; set; }

        /// <summary>
        /// This picks public methods whose declared return type is exactly IEnumerable&lt;T&gt;,
        /// carrying the attribute (inherited lookup included), where the first such attribute's
        /// DeleteCascade equals the requested flag.
        /// </summary>
        private IEnumerable<MethodInfo> GetDatabaseConstraintMethods(EntityObject entity, bool deleteCascade)
        {
            return entity.GetType().GetMethods().Where(i =>
                i.ReturnType.IsGenericType && i.ReturnType.GetGenericTypeDefinition() == typeof(IEnumerable<>) &&
                i.GetCustomAttributes(typeof(DatabaseConstraintAttribute), true).Any() &&
                (i.GetCustomAttributes(typeof(DatabaseConstraintAttribute), true).First() as DatabaseConstraintAttribute)
                .DeleteCascade == deleteCascade).ToArray();
        }

        private void PerformDeleteNotCascade(EntityObject entity, IEnumerable<MethodInfo> methods)
        {
            foreach (MethodInfo method in methods.ToArray())
            {
                // Each constraint method is invoked with the ObjectContext as its only argument.
                object results = method.Invoke(entity, new object[] {Context});

                if (results == null) continue;

                // The result must also be an ICollection. For example, three related rows of
                // runtime type Invoice give a message formatted with "Invoice" and "3".
                int count = ((ICollection) results).Count;

                if (count == 0) continue;

                IEnumerator e = ((IEnumerable) results).GetEnumerator();
                e.MoveNext();
                string entityType = e.Current.GetType().Name;

                string message = String.Format(DeleteCascadeRes.ExceptionMessage, entityType, count.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
                throw new ValidationJalsavanException(message);
            }
        }

        /// <summary>
        /// The entity is cast without a check because this is reached only after DoDeleteEntity
        /// returned true, which requires IDeletableCascade. The object sets are switched to
        /// AppendOnly before the dependents are queried.
        /// </summary>
        private void PerformDeleteCascade(EntityObject entity, IEnumerable<MethodInfo> methods)
        {
            (entity as IDeletableCascade).GetObjectSetForDeletableCascade(Context).ForEach(o => o.MergeOption = MergeOption.AppendOnly);

            foreach (MethodInfo method in methods)
            {
                object results = method.Invoke(entity, new object[] { Context });

                if (results == null) continue;

                foreach (var result in (IEnumerable)results)
                {
                    // Dependents that already carry a Deleted date return false and are not walked
                    // again, which also ends cycles in the graph.
                    if (DoDeleteEntity((EntityObject)result))
                    {
                        DeleteInternal((EntityObject)result);
                    }
                }
            }
        }

        private void DeleteInternal(EntityObject entity)
        {
            // Get methods
            IEnumerable<MethodInfo> methodsWithAttrCascade = GetDatabaseConstraintMethods(entity, true);
            IEnumerable<MethodInfo> methodsWithAttrNotCascade = GetDatabaseConstraintMethods(entity, false);

            // The blocking check runs before cascading, so a throw happens before any dependent of
            // this entity is stamped.
            PerformDeleteNotCascade(entity, methodsWithAttrNotCascade);

            PerformDeleteCascade(entity, methodsWithAttrCascade);
        }

        /// <summary>
        /// This returns true only for an IDeletableCascade whose Deleted is null. Other entity
        /// types are neither stamped nor walked.
        /// </summary>
        private bool DoDeleteEntity(EntityObject entity)
        {
            var c = entity as IDeletableCascade;
            if (c != null)
            {
                if(c.Deleted == null)
                {
                    c.Deleted = DeleteDateTime;

                    if (DeleteEntity != null)
                    {
                        DeleteEntityEventArgs args = new DeleteEntityEventArgs(){ DeletedDate = DeleteDateTime, Entity = c };
                        DeleteEntity(this, args);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        public void Delete(EntityObject entity)
        {
            if (DoDeleteEntity(entity))
            {
                DeleteInternal(entity);
            }
        }
    }

    /// <summary>
    /// This is the payload of DeleteEntity: the stamped entity and the timestamp it received.
    /// </summary>
    public class DeleteEntityEventArgs
    {
        public IDeletableCascade Entity { get; set; }

        public DateTime DeletedDate { get; set; }
    }
}
