/*
 * Declares a void callback type passing just the sender object, with no further arguments.
 */
using Pharmacy.DataContract.Patient;
using System;
namespace Pharmacy.Presentation.Module.Patient.Proxy
{
    public delegate void OnRefreshViewHandler(Object sender);
}
