using System.Runtime.Serialization;

namespace Pharmacy.DataContract
{
    /// <summary>
    /// A workflow data request whose answer is carried in DataContract.
    /// </summary>
    [DataContract]
    public class WorkflowBaseRequest<T>
    {
        [DataMember]
        public T DataContract { get; set; }
    }
}
