// Stand-in for EntityFramework.Extended (assembly EntityFramework.Extended, namespace
// EntityFramework.Mapping), written from the callers in this project: how an entity maps to its table.
using System;
using System.Collections.Generic;

namespace EntityFramework.Mapping
{
    /// <summary>
    /// The table of an entity type, its key columns and the columns of its properties.
    /// </summary>
    public class EntityMap
    {
        public EntityMap(Type entityType)
        {
            if (entityType == null)
            {
                throw new ArgumentNullException("entityType");
            }

            EntityType = entityType;
            KeyMaps = new List<PropertyMap>();
            PropertyMaps = new List<PropertyMap>();
        }

        public Type EntityType { get; private set; }

        /// <summary>The table's name as written in SQL, e.g. "[dbo].[Patient]".</summary>
        public string TableName { get; set; }

        /// <summary>The maps of the key properties, in key order.</summary>
        public List<PropertyMap> KeyMaps { get; private set; }

        /// <summary>The maps of every mapped property.</summary>
        public List<PropertyMap> PropertyMaps { get; private set; }
    }

    /// <summary>A property and the column it is stored in.</summary>
    public class PropertyMap
    {
        public PropertyMap(string propertyName, string columnName)
        {
            PropertyName = propertyName;
            ColumnName = columnName;
        }

        public string PropertyName { get; private set; }

        public string ColumnName { get; private set; }
    }
}
