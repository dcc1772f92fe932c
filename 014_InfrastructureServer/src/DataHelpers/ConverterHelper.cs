/*
 * Copies values between an entity of type TEntity and a data contract, in both directions.
 * Localised text is matched by reflection: each data-contract property of type StringDataContract
 * pairs with the entity properties named after it plus "_" and a two-letter language code, one for
 * each configured culture. The culture list given to the constructor is the only state these
 * methods share. Each remaining Assign method copies one group of fields (deletion, timestamp,
 * creation and modification audit, tenant hierarchy), and it does nothing unless both sides
 * implement the matching interface or base class.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Interface;
using Infrastructure.Server.Data.Interface;

namespace Infrastructure.Server.DataHelpers
{
    public class ConverterHelper<TEntity, TDataContract>
        where TEntity : class
        where TDataContract : IDataContractBase
    {
        /// <summary>
        /// Cultures to read and write, in this order. Each culture gives the property suffix from
        /// its two-letter language name and the dictionary key from its full name.
        /// </summary>
        private readonly CultureInfo[] _cultureInfos;

        public ConverterHelper(CultureInfo[] cultureInfos)
        {
            _cultureInfos = cultureInfos;
        }

        public void AssignStringToDataContract<TSource>(TSource source, TDataContract dataContract)
        {
            // Converts only when the source is exactly TEntity, derives directly from
            // EntityObject, or has a type name ending in "Hierarchy". Any other source, such as a
            // subclass of TEntity that meets none of these tests, leaves the contract untouched.
            if (source != null && (typeof(TEntity) == source.GetType() || typeof(System.Data.Entity.Core.Objects.DataClasses.EntityObject) == source.GetType().BaseType || source.GetType().Name.EndsWith("Hierarchy")))
            {
                foreach (PropertyInfo dataContractProperty in GetAllStringDataContractProperties(dataContract))
                {
                    var propertyValue = new StringDataContract();
                    // A new StringDataContract is set only when at least one culture found a
                    // matching source property; otherwise the contract keeps its current value.
                    if (PopulateStringDataContract(propertyValue, source, dataContractProperty.Name))
                    {
                        dataContractProperty.SetValue(dataContract, propertyValue);
                    }
                }
            }
        }

        public void AssignDeletedProperty<TSource>(TSource source, TDataContract dataContract)
        {
            if (source is IDeletableCascade entity)
            {
                if (dataContract is CdmDataContractBase cdmDataContract)
                {
                    cdmDataContract.Deleted = entity.Deleted;
                }
            }
        }

        public void AssignTimestampProperty<TSource>(TSource source, TDataContract dataContract)
        {
            if (source is ITimestampable entity)
            {
                if (dataContract is ITimestampable cdmDataContract)
                {
                    // SpecifyKind relabels the value as UTC without shifting its clock time, so
                    // the stored time is taken to be UTC already.
                    cdmDataContract.Timestamp = DateTime.SpecifyKind(entity.Timestamp, DateTimeKind.Utc);
                }
            }
        }

        public void AssignCreationModificationProperties<TSource>(TSource source, TDataContract dataContract)
        {
            if (source is ICreationModificationFieldsEntity entity)
            {
                if (dataContract is CdmDataContractBase cdmDataContract)
                {
                    cdmDataContract.CreationDate = DateTime.SpecifyKind(entity.CreationDate, DateTimeKind.Utc);
                    cdmDataContract.CreationUserUniqueId = entity.CreationUserUniqueId;
                    cdmDataContract.ModificationDate = entity.ModificationDate.HasValue ? DateTime.SpecifyKind(entity.ModificationDate.Value, DateTimeKind.Utc) : (DateTime?)null;
                    cdmDataContract.ModificationUserUniqueId = entity.ModificationUserUniqueId;
                }
            }
        }

        public void AssignCascadeTenantIdProperty<TSource>(TSource source, TDataContract dataContract)
        {
            if (source is IMultiTenantHierarchyEntity entity)
            {
                if (dataContract is CdmDataContractBase cdmDataContract)
                {
                    // Replaces any existing HierarchyInformation with a new object that holds only
                    // the two tenant ids.
                    cdmDataContract.HierarchyInformation = new HierarchyDataContractBase
                    {
                        TenantId = entity.TenantId,
                        ParentTenantId = entity.ParentTenantId
                    };
                }
            }
        }

        /// <summary>
        /// Always returns a contract, which is empty when no culture matched;
        /// AssignStringToDataContract instead leaves such properties unset.
        /// </summary>
        public StringDataContract CreateStringDataContract<TSource>(TSource source, string fieldName)
        {
            var returnValue = new StringDataContract();
            PopulateStringDataContract(returnValue, source, fieldName);
            return returnValue;
        }

        private IEnumerable<PropertyInfo> GetAllStringDataContractProperties<T>(T dataContract)
        {
            // Reads the public properties of the runtime type, so properties declared on a derived
            // contract are included.
            return dataContract.GetType().GetProperties().Where(m => m.PropertyType == typeof(StringDataContract)).ToArray();
        }

        public bool PopulateStringDataContract<T>(StringDataContract stringDataContract, T source, string fieldName)
        {
            if (stringDataContract == null)
            {
                return false;
            }

            var returnValue = false;
            foreach (var cultureInfo in _cultureInfos)
            {
                // The lookup ignores case, for example "Description_fr" for culture fr-CA. With
                // cultures en-US and en-CA, both read the same "Description_en" property and store
                // it under two keys. A null source throws here because GetType is called on it.
                PropertyInfo property = source.GetType().GetProperty(fieldName + "_" + cultureInfo.TwoLetterISOLanguageName, BindingFlags.Instance | BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.IgnoreCase);
                if (property != null)
                {
                    returnValue = true;
                    var propertyValue = (string)property.GetValue(source, null);

                    // Keys are full culture names such as "fr-CA", not the two-letter code used in
                    // the property name.
                    stringDataContract.Languages.Add(cultureInfo.Name, propertyValue);
                }
            }

            return returnValue;
        }

        public void AssignStringsToEntity(TDataContract dataContract, TEntity entity)
        {
            foreach (var dataContractProperty in GetAllStringDataContractProperties(dataContract))
            {
                var dataContractPropertyValue = (StringDataContract)dataContractProperty.GetValue(dataContract, null);
                if (dataContractPropertyValue != null)
                {
                    foreach (var cultureInfo in _cultureInfos)
                    {
                        // Language entries whose key is not one of the configured culture names
                        // are skipped, so extra entries in the contract never reach the entity.
                        if (dataContractPropertyValue.Languages.ContainsKey(cultureInfo.Name))
                        {
                            var stringValue = dataContractPropertyValue.Languages[cultureInfo.Name];

                            // Trims text and turns null or empty into null, so " Bonjour " becomes
                            // "Bonjour". A whitespace-only value becomes an empty string, not
                            // null, because the emptiness test runs before the trim.
                            if (!string.IsNullOrEmpty(stringValue))
                            {
                                stringValue = stringValue.Trim();
                            }
                            else
                            {
                                stringValue = null;
                            }

                            PropertyInfo property = entity.GetType().GetProperty(dataContractProperty.Name + "_" + cultureInfo.TwoLetterISOLanguageName, BindingFlags.Instance | BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.IgnoreCase);
                            // Cultures with no matching entity property are skipped without error;
                            // a property that is found is overwritten, including with null.
                            if (property != null)
                            {
                                property.SetValue(entity, stringValue, null);
                            }
                        }
                    }
                }
            }
        }

        public void AssignDeletedPropertyToEntity(TDataContract dataContract, TEntity entity)
        {
            if (entity is IDeletableCascade entityWithDelded)
            {
                if (dataContract is CdmDataContractBase cdmDataContract)
                {
                    // Deleted is relabelled as UTC on the way to the entity, while
                    // AssignDeletedProperty copies the entity value to the contract as it is.
                    entityWithDelded.Deleted = cdmDataContract.Deleted.HasValue ? DateTime.SpecifyKind(cdmDataContract.Deleted.Value, DateTimeKind.Utc) : (DateTime?)null;
                }
            }
        }

        public void AssignTimestampPropertyToEntity(TDataContract dataContract, TEntity entity)
        {
            if (entity is ITimestampable entityWithDelded)
            {
                if (dataContract is ITimestampable cdmDataContract)
                {
                    entityWithDelded.Timestamp = DateTime.SpecifyKind(cdmDataContract.Timestamp, DateTimeKind.Utc);
                }
            }
        }

        public void AssignCreationModificationPropertiesToEntity(TDataContract dataContract, TEntity entity)
        {
            if (entity is ICreationModificationFieldsEntity entityWithDelded)
            {
                if (dataContract is CdmDataContractBase cdmDataContract)
                {
                    entityWithDelded.CreationDate = DateTime.SpecifyKind(cdmDataContract.CreationDate, DateTimeKind.Utc);
                    entityWithDelded.CreationUserUniqueId = cdmDataContract.CreationUserUniqueId;
                    entityWithDelded.ModificationDate = cdmDataContract.ModificationDate.HasValue ? DateTime.SpecifyKind(cdmDataContract.ModificationDate.Value, DateTimeKind.Utc) : (DateTime?)null;
                    entityWithDelded.ModificationUserUniqueId = cdmDataContract.ModificationUserUniqueId;
                }
            }
        }
    }
}
