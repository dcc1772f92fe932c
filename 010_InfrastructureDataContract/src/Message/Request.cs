/*
 * Wraps a payload of type T in a request that also carries BaseRequest's pharmacist id, with
 * implicit conversions both ways. Converting from T leaves ResponsiblePharmacistId as Guid.Empty;
 * converting a null request yields default(T).
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Message
{
    [DataContract]
    public class Request<T> : BaseRequest
    {
        public Request()
        {
        }

        public Request(T data)
        {
            DataContract = data;
        }

        [DataMember]
        public T DataContract { get; set; }

        public static implicit operator Request<T>(T instance)
        {
            return new Request<T> { DataContract = instance };
        }

        public static implicit operator T(Request<T> request)
        {
            if (request == null)
            {
                return default(T);
            }
            return request.DataContract;
        }
    }
}
