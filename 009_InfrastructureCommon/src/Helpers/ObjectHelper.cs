using System.Runtime.Serialization;

namespace Infrastructure.Common.Helpers
{
    /// <summary>
    /// Gives each object a stable id for the lifetime of this instance. Ids are not shared between
    /// ObjectHelper instances.
    /// </summary>
    public class ObjectHelper : IObjectHelper
    {
        private readonly ObjectIDGenerator _oIdGenerator;
        public ObjectHelper()
        {
            _oIdGenerator = new ObjectIDGenerator();
        }
        public long GetObjectId(object o)
        {
            bool oUntracked;
            // The first call for an object assigns a new id; later calls return the same one.
            return _oIdGenerator.GetId(o, out oUntracked);
        }
    }
}
