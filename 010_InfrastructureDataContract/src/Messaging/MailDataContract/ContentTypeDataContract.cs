/*
 * Serializable mirror of System.Net.Mime.ContentType holding boundary, charset, media type, name
 * and parameters. The constructor captures a ContentType, GetContentType builds a fresh one, and
 * Clone copies it with its own parameter map.
 */
using System;
using System.Net.Mime;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging.MailDataContract
{
    [DataContract]
    public class ContentTypeDataContract : ICloneable
    {
        [DataMember]
        public string Boundary { get; set; }

        [DataMember]
        public string CharSet { get; set; }

        [DataMember]
        public string MediaType { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public CollectionDataContract Parameters { get; set; }

        public ContentTypeDataContract() { }


        /// <summary>
        /// Parameters is copied into a new dictionary rather than referenced.
        /// </summary>
        public ContentTypeDataContract(ContentType contentType)
        {
            Boundary = contentType.Boundary;
            CharSet = contentType.CharSet;
            MediaType = contentType.MediaType;
            Name = contentType.Name;
            Parameters = new CollectionDataContract(contentType.Parameters);
        }

        public ContentType GetContentType()
        {
            // Each call creates a new ContentType, so callers may modify the result without
            // affecting this contract.
            var result = new ContentType
                {
                    Boundary = Boundary,
                    CharSet = CharSet,
                    MediaType = MediaType,
                    Name = Name
                    
                };
            // Parameters must be non-null. Entries are merged after the named properties, so a
            // parameter with the same key replaces the value already in the target's Parameters.
            Parameters.CopyTo(result.Parameters);
            return result;
        }

        public object Clone()
        {
            return new ContentTypeDataContract
                {
                    Boundary = Boundary,
                    CharSet = CharSet,
                    MediaType = MediaType,
                    Name = Name,
                    Parameters = Parameters == null ? null : (CollectionDataContract)Parameters.Clone()
                };
        }
    }
}
