/*
 * Leaves both public Read and protected DoRead abstract, so each subclass defines both and how
 * Read uses DoRead.
 */
using Infrastructure.Server;
using Infrastructure.Server.Common;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Pharmacy.Dispensing.Base
{
    public abstract class ResponseReaderBase<TDataContract> : IResponseReader<TDataContract>
    {
        public abstract TDataContract Read(string message);
        protected abstract TDataContract DoRead(string message);
    }
}
