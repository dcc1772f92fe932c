/*
 * Wraps a payload of type T with implicit conversions in both directions, so callers can assign or
 * read T directly; converting a null Response yields default(T), which is null for reference
 * types.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Message
{
    [DataContract]
    public class Response<T>
    {
        public Response()
        {
        }
        public Response(T contract)
        {
            DataContract = contract;
        }

        [DataMember]
        public T DataContract { get; set; }

        public static implicit operator Response<T>(T instance)
        {
            return new Response<T>(instance);
        }

        public static implicit operator T(Response<T> response)
        {
            if (response == null)
            {
                return default(T);
            }
            return response.DataContract;
        }
  }
}
