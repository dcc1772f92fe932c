/*
 * Holds a string-keyed bag of workflow parameters with read-only dictionary-style access, tagged
 * with a workflow type. The one-argument constructor makes an empty, uninitialized instance that
 * Initialize can fill once by copying from another instance that exposes the internal collection.
 * The two-argument constructor copies the given pairs and counts as already initialized.
 * Get<TClass> picks a value by exact runtime type, optionally limited to one key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow
{
    public class WorkflowContextParameter : IWorkflowContextParameter, IInternalWorkflowContextParameter
    {
        public bool Initialized
        {
            get; 
            private set;            
        }

        /// <summary>
        /// ParameterCollection returns this same dictionary, so anyone holding that property can
        /// change the contents without going through Initialize.
        /// </summary>
        private readonly Dictionary<string, object> _parameterCollection;
        
        public Dictionary<string, object> ParameterCollection
        {
            get { return _parameterCollection; }
        }

        public WorkflowType WorkflowType
        {
            get; 
            private set; 
        }

        public WorkflowContextParameter(WorkflowType workflowType)
        {
            Initialized = false;
            WorkflowType = workflowType;
            _parameterCollection = new Dictionary<string, object>();
        }
        
        public WorkflowContextParameter(IEnumerable<KeyValuePair<string, object>> parameterCollection, WorkflowType workflowType)
        {
            // Counts as initialized, so a later Initialize call on this instance throws.
            Initialized = true;
            WorkflowType = workflowType;
            // ToDictionary throws on duplicate keys; null input gives an empty dictionary.
            _parameterCollection = parameterCollection != null
                                            ? parameterCollection.ToDictionary(item => item.Key, item => item.Value)
                                            : new Dictionary<string, object>();
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return _parameterCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
       
        public int Count
        {
            get { return _parameterCollection.Count; }
        }

        public bool ContainsKey(string key)
        {
            return _parameterCollection.ContainsKey(key);
        }

        public bool TryGetValue(string key, out object value)
        {
            return _parameterCollection.TryGetValue(key, out value);
        }
        
        public object this[string key]
        {
            // Throws KeyNotFoundException for a missing key, unlike TryGetValue.
            get { return _parameterCollection[key]; }
        }

        public IEnumerable<string> Keys
        {
            get { return _parameterCollection.Keys; }
        }

        public IEnumerable<object> Values
        {
            get { return _parameterCollection.Values; }
        }

        public TClass Get<TClass>(string keyName = null)
        {
            // The type test is exact: a value whose runtime type derives from TClass, or
            // implements an interface TClass, never matches, and null values are skipped. With
            // keyName null and two string values, the first in the dictionary's enumeration order
            // is returned.
            var resultList = (from item in _parameterCollection.Where(item => (keyName == null || keyName == item.Key) && item.Value != null && typeof(TClass) == item.Value.GetType()) select item).ToArray();
            
            if (resultList.Any())
            {
                return (TClass)resultList.First().Value;
            }
            // No match returns default, such as null for reference types or 0 for int.
            return default(TClass);
        }

        public bool Any()
        {
            return _parameterCollection.Any();
        }


        public void Initialize(IWorkflowContextParameter workflowContextParameter)
        {
            if (Initialized)
            {
                throw new InvalidOperationException("Can initialize workflow context parameter only one time");
            }

            // A source that is null or does not expose the internal interface leaves the
            // collection empty but still marks this instance initialized.
            var internalContextParameter = workflowContextParameter as IInternalWorkflowContextParameter;
            
            // Clearing discards any entries added earlier through ParameterCollection before the
            // copy.
            _parameterCollection.Clear();
            Initialized = true;
            
            if (internalContextParameter == null)
            {
                return;
            }

            foreach (var keyValuePair in internalContextParameter.ParameterCollection)
            {
                _parameterCollection.Add(keyValuePair.Key, keyValuePair.Value);
            }        
        }
    }
}
