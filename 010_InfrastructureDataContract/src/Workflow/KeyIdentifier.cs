using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow.Enums;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// The key that a workflow locks (most often the unique id of the record it works on, or a
    /// remote identifier in text). Two keys are equal when their text is equal.
    /// </summary>
    [DataContract]
    public class KeyIdentifier : ICloneable
    {
        [DataMember]
        private string _value;

        public KeyIdentifier()
        {
        }

        public KeyIdentifier(Guid uniqueId)
        {
            _value = uniqueId.ToString();
        }

        public KeyIdentifier(string value)
        {
            _value = value;
        }

        /// <summary>
        /// The key as a Guid when its text is one (a local record), otherwise as its text (a
        /// remote identifier, such as a DIS number).
        /// </summary>
        public object Key
        {
            get
            {
                Guid uniqueId;
                if (_value != null && Guid.TryParse(_value, out uniqueId))
                {
                    return uniqueId;
                }

                return _value;
            }
        }

        /// <summary>
        /// True when the key names a local record by its unique id.
        /// </summary>
        public bool IsLocalIdentifier()
        {
            return Key is Guid;
        }

        /// <summary>
        /// True when the key is a text that is not a unique id.
        /// </summary>
        public bool IsRemoteIdentifier()
        {
            return !string.IsNullOrEmpty(_value) && !IsLocalIdentifier();
        }

        #region Conversions

        public static implicit operator KeyIdentifier(Guid uniqueId)
        {
            return new KeyIdentifier(uniqueId);
        }

        public static explicit operator KeyIdentifier(string value)
        {
            return value == null ? null : new KeyIdentifier(value);
        }

        public static implicit operator string(KeyIdentifier keyIdentifier)
        {
            return keyIdentifier == null ? null : keyIdentifier._value;
        }

        /// <summary>
        /// Null when the key is null or its text is not a GUID.
        /// </summary>
        public static explicit operator Guid?(KeyIdentifier keyIdentifier)
        {
            Guid uniqueId;
            if (keyIdentifier != null && Guid.TryParse(keyIdentifier._value, out uniqueId))
            {
                return uniqueId;
            }

            return null;
        }

        /// <summary>
        /// Guid.Empty when the key is null or its text is not a GUID.
        /// </summary>
        public static explicit operator Guid(KeyIdentifier keyIdentifier)
        {
            return ((Guid?)keyIdentifier).GetValueOrDefault();
        }

        #endregion

        #region Equality

        public static bool operator ==(KeyIdentifier left, KeyIdentifier right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }

            return string.Equals(left._value, right._value, StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator !=(KeyIdentifier left, KeyIdentifier right)
        {
            return !(left == right);
        }

        /// <summary>
        /// A key compared with a parameter value (a Guid, a string or a key), as Equals does.
        /// </summary>
        public static bool operator ==(KeyIdentifier left, object right)
        {
            return ReferenceEquals(left, null) ? right == null : left.Equals(right);
        }

        public static bool operator !=(KeyIdentifier left, object right)
        {
            return !(left == right);
        }

        /// <summary>
        /// A Guid or a string is compared with the key's text, as the key would be built from it.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Guid)
            {
                return this == new KeyIdentifier((Guid)obj);
            }

            if (obj is string)
            {
                return this == new KeyIdentifier((string)obj);
            }

            return this == obj as KeyIdentifier;
        }

        public override int GetHashCode()
        {
            return _value == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(_value);
        }

        public override string ToString()
        {
            return _value;
        }

        #endregion

        public object Clone()
        {
            return new KeyIdentifier(_value);
        }
    }

    /// <summary>
    /// A second key locked by a workflow, with the kind of record it names.
    /// </summary>
    [DataContract]
    public class AdditionnalKeyIdentifier : ICloneable
    {
        public AdditionnalKeyIdentifier()
        {
        }

        public AdditionnalKeyIdentifier(KeyIdentifier key, AdditionnalKeyIdentifierType type)
        {
            Key = key;
            Type = type;
        }

        public AdditionnalKeyIdentifier(Guid key, AdditionnalKeyIdentifierType type)
            : this(new KeyIdentifier(key), type)
        {
        }

        [DataMember]
        public KeyIdentifier Key { get; set; }

        [DataMember]
        public AdditionnalKeyIdentifierType Type { get; set; }

        /// <summary>
        /// Lets a main key be looked up in a list of additional keys.
        /// </summary>
        public static implicit operator AdditionnalKeyIdentifier(KeyIdentifier key)
        {
            return key == null ? null : new AdditionnalKeyIdentifier(key, AdditionnalKeyIdentifierType.InstanceKey);
        }

        /// <summary>
        /// Two additional keys are equal when their keys are equal, whatever their type.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as AdditionnalKeyIdentifier;
            return other != null && Key == other.Key;
        }

        public override int GetHashCode()
        {
            return Key == null ? 0 : Key.GetHashCode();
        }

        public object Clone()
        {
            return new AdditionnalKeyIdentifier(Key == null ? null : (KeyIdentifier)Key.Clone(), Type);
        }
    }

    /// <summary>
    /// Finds running workflows by their keys.
    /// </summary>
    public static class KeyIdentifierExtensions
    {
        /// <summary>
        /// True when a workflow holding this key and these additional keys already works on the
        /// requested identifier (its key or one of its additional keys), or on one of the requested
        /// additional keys (same key and same type).
        /// </summary>
        public static bool IsExistingInstance(this KeyIdentifier key, List<AdditionnalKeyIdentifier> additionnalKeys, KeyIdentifier identifier, List<AdditionnalKeyIdentifier> newAdditionnalKeys = null)
        {
            if (identifier != null && (key == identifier || (additionnalKeys != null && additionnalKeys.Any(a => a != null && a.Key == identifier))))
            {
                return true;
            }

            if (newAdditionnalKeys == null || additionnalKeys == null)
            {
                return false;
            }

            return newAdditionnalKeys.Any(n => n != null && additionnalKeys.Any(a => a != null && a.Type == n.Type && a.Key == n.Key));
        }

        /// <summary>
        /// True when the list holds an additional key of this type for this unique id.
        /// </summary>
        public static bool IsExistingAdditionnalKey(this IEnumerable<AdditionnalKeyIdentifier> additionnalKeys, Guid? uniqueId, AdditionnalKeyIdentifierType type)
        {
            if (additionnalKeys == null || !uniqueId.HasValue)
            {
                return false;
            }

            KeyIdentifier key = uniqueId.Value;
            return additionnalKeys.Any(a => a != null && a.Type == type && a.Key == key);
        }
    }
}
