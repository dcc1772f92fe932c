/*
 * Gives each object instance a stable numeric id through a replaceable singleton backed by one
 * shared ObjectIDGenerator.
 */
#region Using References

using System.Runtime.Serialization;

using Pharmacy.Presentation.Helpers.Interface;

#endregion

namespace Pharmacy.Presentation.Helpers
{
    public class ObjectIdHelper : IObjectIdHelper
    {        
        /// <summary>
        /// Static, so every ObjectIdHelper shares one id table, which keeps a reference to each
        /// object it numbers.
        /// </summary>
        private static readonly ObjectIDGenerator OIdGenerator = new ObjectIDGenerator();

        private static IObjectIdHelper _instance;

        /// <summary>
        /// Created on first read; the setter lets another IObjectIdHelper replace it.
        /// </summary>
        public static IObjectIdHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ObjectIdHelper();
                }

                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        public long GetId(object o)
        {
            bool t;
            // Repeat calls with the same instance return the same id, and new objects are numbered
            // from 1; the first-seen flag is ignored.
            var retValue = OIdGenerator.GetId(o, out t);

            return retValue;
        }
    }
}
