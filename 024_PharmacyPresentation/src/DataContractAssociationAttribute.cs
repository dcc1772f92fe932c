/*
 * Attribute that marks a property, at most once, with a data-contract type and a string key given
 * at construction. Both values can still be changed through their setters afterwards.
 */
using System;

namespace Pharmacy.Presentation
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DataContractAssociationAttribute : Attribute
    {
        public DataContractAssociationAttribute(Type dataContractType, string key)
        {
            DataContractType = dataContractType;
            Key = key;
        }

        #region Properties

        public Type DataContractType { get; set; }

        public string Key { get; set; }

        #endregion
    }
}
