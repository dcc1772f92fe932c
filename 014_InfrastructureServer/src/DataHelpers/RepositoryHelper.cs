/*
 * Copies per-language string properties and the deleted marker from one entity to another,
 * reporting whether anything on the destination changed. Localized properties are found by
 * reflection, using a name suffix built from each culture given at construction.
 */
using Infrastructure.Server.Data.Interface;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Infrastructure.Server.DataHelpers
{
    public class RepositoryHelper<TEntity> where TEntity : EntityObject
    {
        #region Fields

        private readonly CultureInfo[] _cultureInfos;

        #endregion

        #region Constructors

        /// <summary>
        /// A null array is refused; an empty one makes the localized copy do nothing and return
        /// false.
        /// </summary>
        public RepositoryHelper(CultureInfo[] cultureInfos)
        {
            if (cultureInfos == null)
            {
                throw new ArgumentNullException("cultureInfos");
            }

            _cultureInfos = cultureInfos;
        }

        #endregion

        #region Public Methods
        
        public bool AssignLocalizedStringsFromEntityToEntity(TEntity source, TEntity destination)
        {
            const bool update = true;
            bool hasUpdated = false;
            // Properties come from the source's runtime type and are read and written on the
            // destination too, so both need that type's properties.
            PropertyInfo[] allSourceProperties = source.GetType().GetProperties();
            foreach (var cultureInfo in _cultureInfos)
            {
                // For culture fr-CA the suffix is "_fr", which matches a property such as Name_FR
                // because the test ignores case.
                string localizedProperty = "_" + cultureInfo.TwoLetterISOLanguageName;
                IList<PropertyInfo> localizedPropertyInfos = allSourceProperties.Where(s => s.Name.EndsWith(localizedProperty, true, CultureInfo.InvariantCulture)).ToList();
                foreach (var localizedPropertyInfo in localizedPropertyInfos)
                {
                    var textInSource = localizedPropertyInfo.GetValue(source, null) as string;
                    var textInDestination = localizedPropertyInfo.GetValue(destination, null) as string;
                    // Null and empty are treated alike here, so a change between them never
                    // counts.
                    if ((string.IsNullOrEmpty(textInSource)) && (string.IsNullOrEmpty(textInDestination)))
                    {
                        continue;
                    }
                    if (string.Compare(textInSource, textInDestination, StringComparison.InvariantCulture) != 0)
                    {
                        // An empty source sets the destination to null; otherwise the text is
                        // trimmed. E.g. source " abc " against destination "abc" differs, so "abc"
                        // is written and an update is reported.
                        localizedPropertyInfo.SetValue(destination, string.IsNullOrEmpty(textInSource) ? null : textInSource.Trim(), null);
                        hasUpdated |= update;
                    }
                }
            }
            return hasUpdated;
        }
        public bool AssignDeletedPropertyFromEntityToEntity(TEntity source, TEntity destination)
        {
            var sourceAsIDeletedProperty = source as IDeletableCascade;
            var destinationAsIDeletedProperty = destination as IDeletableCascade;

            // False when either entity lacks IDeletableCascade; otherwise the helper's result,
            // with the setter writing Deleted on the destination.
            return (sourceAsIDeletedProperty != null)
                   && (destinationAsIDeletedProperty != null)
                   && AssignFieldHelper.AssignIfDifferent(sourceAsIDeletedProperty.Deleted, destinationAsIDeletedProperty.Deleted, (value) => { destinationAsIDeletedProperty.Deleted = value; });
        }

        #endregion
    }
}
