/*
 * Collection of ServiceApplyTo elements keyed by their uri attribute, with elements readable by
 * position and every key readable as a string array.
 */
using System.Configuration;
using System.Linq;

namespace Infrastructure.Server.STS.Configuration
{
    public class ServiceApplyToCollection : ConfigurationElementCollection, IServiceApplyToCollection
    {
        public new ServiceApplyTo this[int index]
        {
            get
            {
                return BaseGet(index) as ServiceApplyTo;
            }
        }

        public virtual string[] Uris
        {
            get
            {
                return BaseGetAllKeys().Select(uri => uri.ToString()).ToArray();
            }
        }
        protected override ConfigurationElement CreateNewElement()
        {
            return new ServiceApplyTo();
        }

        /// <summary>
        /// The uri returned here is the key the base collection uses to tell entries apart, and it
        /// is what Uris lists.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ServiceApplyTo)element).Uri;
        }
    }
}
