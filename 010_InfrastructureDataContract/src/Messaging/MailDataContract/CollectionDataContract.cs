/*
 * Dictionary-backed string map that stands in for NameValueCollection and StringDictionary in data
 * contracts. Constructors copy from each type, CopyTo methods write back into each, and Clone
 * copies the entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.Messaging.MailDataContract
{
    [DataContract]
    public class CollectionDataContract : ICloneable
    {
        /// <summary>
        /// XmlSerializer cannot handle Dictionary, so the member is ignored for XML, while data
        /// contract serialization still carries it.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public Dictionary<string, string> Collection { get; set; }

        public CollectionDataContract()
        {
            Collection = new Dictionary<string, string>();
        }
        
        public CollectionDataContract(NameValueCollection coll)
            : this()
        {
            // For a key with several values, the indexer returns them joined by commas, so they
            // become one string.
            foreach (string key in coll.Keys)
            {
                Collection.Add(key, coll[key]);
            }
        }

        public CollectionDataContract(StringDictionary coll)
            : this()
        {
            foreach (string key in coll.Keys)
            {
                Collection.Add(key, coll[key]);
            }
        }

        /// <summary>
        /// NameValueCollection.Add appends to an existing key, so a key already present ends up
        /// holding both values.
        /// </summary>
        public void CopyTo(NameValueCollection scol)
        {
            foreach (var key in Collection.Keys)
            {
                scol.Add(key, Collection[key]);
            }
        }

        public void CopyTo(StringDictionary scol)
        {
            foreach (var key in Collection.Keys)
            {
                // Existing keys are overwritten. An entry that the target rejects with
                // FormatException is skipped, and the remaining keys are still copied.
                try
                {
                    if (scol.ContainsKey(key))
                        scol[key] = Collection[key];
                    else
                        scol.Add(key, Collection[key]);
                }
                catch (FormatException)
                {
                }
            }
        }

        public object Clone()
        {
            var clone = new CollectionDataContract();
            foreach (var k in Collection)
            {
                clone.Collection.Add(k.Key, k.Value);
            }
            return clone;
        }
    }
}
