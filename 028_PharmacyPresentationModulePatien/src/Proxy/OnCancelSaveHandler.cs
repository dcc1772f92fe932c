/*
 * Declares a void callback type that receives only the sending object and no other data.
 */
using Pharmacy.DataContract.Patient;
using System;
namespace Pharmacy.Presentation.Module.Patient.Proxy
{
    public delegate void OnCancelSaveHandler(Object sender);
}
